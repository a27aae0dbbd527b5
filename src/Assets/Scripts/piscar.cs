/*
 * Blinks a UI text and an icon together for up to 1000 cycles. Every half second both are hidden,
 * then the text is refilled from the localization lookup of texto and the icon is shown again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class piscar : MonoBehaviour {

	public Text clique;
	public string texto;
	public GameObject iconeBotao;

	// Use this for initialization
	void Start () {
	
		StartCoroutine (piscando());
	
	}
	IEnumerator piscando()
	{
		for (int i = 0;i <1000; i++)
		
		{
			yield return new WaitForSeconds (0.5f);
			clique.text = string.Empty;
			iconeBotao.SetActive (false);
			yield return new WaitForSeconds (0.5f);
			clique.text = Lean.Localization.LeanLocalization.GetTranslation(texto).Text;
			iconeBotao.SetActive (true);

		}
	
	
	}
}
