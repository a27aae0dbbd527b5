/*
 * Offers a build when the inventory holds at least qtdMadeiras wood, qtdMinerios ore and the
 * hammer. Pressing E then marks nomeConstrucao as built in PlayerPrefs. Two coroutines run in
 * parallel: one plays a roughly 2 s construction sequence with the character and UI hidden, then
 * destroys objetoParaDestruir. The other deducts the materials at once and drains the material
 * bars while counting the on-screen totals down. verificar repeats the Start check, so it can be
 * called again after the inventory changes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.CinematicEffects;

public class verificadorConstruirMateriais : MonoBehaviour {

	public int qtdMadeiras, qtdMinerios;
	public GameObject mensagemInsuficiente, mensagemAutorizando;
	private bool podeConstruir;
	public GameObject canvasConstruindo;
	public Image barraConstruindo, barraMadeira,barraMinerio;
	public AudioClip audioOk;
	public GameObject construcaoOk, objetoParaDestruir, cameraJohn, UIprincipal, john, mensagemOriginal;
	public Text madeirasTexto, mineriosTexto, qtdMadeiraUi, qtdMinerioUI;
	public string nomeConstrucao;
	public GameObject miniMap;

	// Use this for initialization
	void Start () {
		// Costs equal to the stock are accepted, for example 10 wood needed with 10 in inventory.
		if (qtdMadeiras <= PersistenceManager.instance.inventory.madeiras && qtdMinerios <= PersistenceManager.instance.inventory.minerios && PersistenceManager.instance.inventory.martelo == true) {
			mensagemAutorizando.SetActive (true);
			mensagemInsuficiente.SetActive (false);
			podeConstruir = true;
		} else {
			mensagemInsuficiente.SetActive (true);
			podeConstruir = false;
		}
	}

	public void verificar() {
		if (qtdMadeiras <= PersistenceManager.instance.inventory.madeiras && qtdMinerios <= PersistenceManager.instance.inventory.minerios && PersistenceManager.instance.inventory.martelo == true) {
			mensagemAutorizando.SetActive (true);
			mensagemInsuficiente.SetActive (false);
			podeConstruir = true;
		} else {
			mensagemInsuficiente.SetActive (true);
			mensagemAutorizando.SetActive (false);
			podeConstruir = false;
		}
	}

	void Update() {
		// The flag is cleared first, so holding E starts the build only once.
		if (Input.GetKey ("e") && podeConstruir == true) {
			podeConstruir = false;
			PlayerPrefs.SetString (nomeConstrucao, "true");
			canvasConstruindo.SetActive (true);
			StartCoroutine (preencherConstrução());
			StartCoroutine (diminuirItems());
		}
	}

	IEnumerator preencherConstrução() {
		mensagemOriginal.SetActive (false);
		john.SetActive (false);
		UIprincipal.SetActive (false);
		cameraJohn.GetComponent<DepthOfField> ().enabled = true;
		miniMap.SetActive (false);
		// 100 steps of 0.01 every 0.02 s raise the fill by 1.0, a full bar when it starts empty.
		for(int i = 0; i < 100; i++) {
			yield return new WaitForSeconds (0.02f);
			barraConstruindo.fillAmount = barraConstruindo.fillAmount + 0.01f;
		}
		GetComponent<AudioSource>().PlayOneShot(audioOk);
		construcaoOk.SetActive (true);
		yield return new WaitForSeconds (1);
		UIprincipal.SetActive (true);
		cameraJohn.GetComponent<DepthOfField> ().enabled = false;
		john.SetActive (true);
		miniMap.SetActive (true);
		// The UI, character, camera effect and minimap are restored before the target object is
		// removed.
		Destroy (objetoParaDestruir);
	}

	IEnumerator diminuirItems () {
		// The starting counts are kept so the text can show "remaining/original".
		int madeirasContar = PersistenceManager.instance.inventory.madeiras;
		int mineriosContar = PersistenceManager.instance.inventory.minerios;
		int madeirasMenos = madeirasContar;
		int mineriosMenos = mineriosContar;
		// Materials are deducted immediately, before any animation. Example: 20 wood and a cost of
		// 5 leave 15.
		PersistenceManager.instance.inventory.madeiras = PersistenceManager.instance.inventory.madeiras - qtdMadeiras;
		PersistenceManager.instance.inventory.minerios = PersistenceManager.instance.inventory.minerios - qtdMinerios;
		qtdMadeiraUi.text = PersistenceManager.instance.inventory.madeiras.ToString();
		qtdMinerioUI.text = PersistenceManager.instance.inventory.minerios.ToString();
		for(int i = 0; i < 100; i++) {
			yield return new WaitForSeconds (0.01f);
			barraMadeira.fillAmount = barraMadeira.fillAmount - 0.01f;
			barraMinerio.fillAmount = barraMinerio.fillAmount - 0.01f;
			// Counts the text down by one per step until the cost field reaches zero. With 20 wood
			// and a cost of 5, it reads "Woods: 19/20" down to "Woods: 15/20". The public cost
			// fields themselves end at zero, or 100 lower if they were larger.
			if (qtdMadeiras > 0) {
				qtdMadeiras = qtdMadeiras - 1;
				madeirasContar = madeirasContar - 1;
				madeirasTexto.text = "Woods: " + madeirasContar.ToString () + "/" + madeirasMenos.ToString ();
			}
			if (qtdMinerios > 0) {
				qtdMinerios = qtdMinerios - 1;
				mineriosContar = mineriosContar - 1;
				mineriosTexto.text = "Stones: " + mineriosContar.ToString () + "/" + mineriosMenos.ToString ();
			}
		}
	}
}
