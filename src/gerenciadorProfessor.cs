/*
 * Each encontrei call counts one encounter, shows the count over three and plays the attached
 * audio source.
 */
using UnityEngine;
using UnityEngine.UI;

public class gerenciadorProfessor : MonoBehaviour {

	int nEncontros=0;
	public Text contador;

	// Use this for initialization
	void Start () {
		
	}
	public void encontrei(){
		nEncontros++;
		contador.text = nEncontros.ToString () + "/3";
		GetComponent<AudioSource> ().Play ();
	}
}
