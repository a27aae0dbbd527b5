/*
 * Fills a panel with three localized texts (nome, data, causa) while the player stands inside this
 * object's trigger. Entering shows the canvas and calls verificarCova with this object's
 * indiceCova. verificarCova builds three translation keys from that number and writes the results
 * into the three Text fields. Leaving only hides the canvas, so the texts stay as last written
 * until the next entry refreshes them.
 */
using UnityEngine;
using Lean.Localization;
using UnityEngine.UI;

public class facesDaMorte : MonoBehaviour {
	/// <summary>
	/// Receives the translation for the "nome" key; data and causa below get the "data" and "causa"
	/// keys of the same entry.
	/// </summary>
	public Text nome;
	public Text data;
	public Text causa;
	public string nomeS;
	public string dataS;
	public string causaS;
	/// <summary>
	/// Shown when the Player enters and hidden when the Player leaves; it is switched on just
	/// before the texts are written.
	/// </summary>
	public GameObject canvas;
	/// <summary>
	/// Selects which entry to display; only 1 through 25 map to keys, so a value of 7 yields
	/// "cova07.nome", "cova07.data" and "cova07.causa".
	/// </summary>
	public int indiceCova;
	// Use this for initialization
	void Start () {	
	}
	/// <summary>
	/// Only colliders tagged Player react; any other object passes through without touching the
	/// panel.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.CompareTag ("Player")) {
			canvas.SetActive (true);
			verificarCova (indiceCova);
		}
	}
	/// <summary>
	/// Hiding leaves the Text contents in place; they are overwritten the next time the Player
	/// enters.
	/// </summary>
	void OnTriggerExit(Collider other){
		if (other.CompareTag ("Player")) {
			canvas.SetActive (false);
		}
	}
	/// <summary>
	/// Public, so any script can show any entry on this panel; the index passed need not equal this
	/// object's indiceCova.
	/// </summary>
	public void verificarCova(int indice){
		// Each case writes the same three fields from "covaNN.nome", "covaNN.data" and
		// "covaNN.causa", with NN being the index padded to two digits. An index outside 1 to 25,
		// including 0 or a negative value, matches no case and leaves the texts unchanged.
		switch (indice) {
		// Single-digit indexes take a leading zero: case 1 reads "cova01" keys, not "cova1".
		case 1:
			nome.text = LeanLocalization.GetTranslation ("cova01.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova01.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova01.causa").Text;
			break;
		case 2:
			nome.text = LeanLocalization.GetTranslation ("cova02.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova02.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova02.causa").Text;
			break;
		case 3:
			nome.text = LeanLocalization.GetTranslation ("cova03.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova03.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova03.causa").Text;
			break;
		case 4:
			nome.text = LeanLocalization.GetTranslation ("cova04.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova04.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova04.causa").Text;
			break;
		case 5:
			nome.text = LeanLocalization.GetTranslation ("cova05.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova05.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova05.causa").Text;
			break;
		case 6:
			nome.text = LeanLocalization.GetTranslation ("cova06.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova06.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova06.causa").Text;
			break;
		case 7:
			nome.text = LeanLocalization.GetTranslation ("cova07.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova07.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova07.causa").Text;
			break;
		case 8:
			nome.text = LeanLocalization.GetTranslation ("cova08.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova08.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova08.causa").Text;
			break;
		case 9:
			nome.text = LeanLocalization.GetTranslation ("cova09.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova09.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova09.causa").Text;
			break;
		// From 10 upward the number already has two digits, so case 10 reads the "cova10" keys
		// directly.
		case 10:
			nome.text = LeanLocalization.GetTranslation ("cova10.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova10.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova10.causa").Text;
			break;
		case 11:
			nome.text = LeanLocalization.GetTranslation ("cova11.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova11.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova11.causa").Text;
			break;
		case 12:
			nome.text = LeanLocalization.GetTranslation ("cova12.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova12.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova12.causa").Text;
			break;
		case 13:
			nome.text = LeanLocalization.GetTranslation ("cova13.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova13.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova13.causa").Text;
			break;
		case 14:
			nome.text = LeanLocalization.GetTranslation ("cova14.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova14.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova14.causa").Text;
			break;
		case 15:
			nome.text = LeanLocalization.GetTranslation ("cova15.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova15.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova15.causa").Text;
			break;
		case 16:
			nome.text = LeanLocalization.GetTranslation ("cova16.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova16.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova16.causa").Text;
			break;
		case 17:
			nome.text = LeanLocalization.GetTranslation ("cova17.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova17.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova17.causa").Text;
			break;
		case 18:
			nome.text = LeanLocalization.GetTranslation ("cova18.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova18.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova18.causa").Text;
			break;
		case 19:
			nome.text = LeanLocalization.GetTranslation ("cova19.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova19.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova19.causa").Text;
			break;
		case 20:
			nome.text = LeanLocalization.GetTranslation ("cova20.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova20.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova20.causa").Text;
			break;
		case 21:
			nome.text = LeanLocalization.GetTranslation ("cova21.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova21.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova21.causa").Text;
			break;
		case 22:
			nome.text = LeanLocalization.GetTranslation ("cova22.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova22.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova22.causa").Text;
			break;
		case 23:
			nome.text = LeanLocalization.GetTranslation ("cova23.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova23.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova23.causa").Text;
			break;
		case 24:
			nome.text = LeanLocalization.GetTranslation ("cova24.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova24.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova24.causa").Text;
			break;
		// 25 is the highest handled index; a new entry needs a new case here plus its three
		// translation keys.
		case 25:
			nome.text = LeanLocalization.GetTranslation ("cova25.nome").Text;
			data.text = LeanLocalization.GetTranslation ("cova25.data").Text;
			causa.text = LeanLocalization.GetTranslation ("cova25.causa").Text;
			break;
		}
	}
}
