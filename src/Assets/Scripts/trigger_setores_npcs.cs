/*
 * While the player is inside the trigger, spawns vitimas[i] at posicoes[i] one every 0.1 s under
 * the instanciados parent.
 */
using UnityEngine;
using System.Collections;

public class trigger_setores_npcs : MonoBehaviour {

	public GameObject[] posicoes;
	public GameObject[] vitimas;
	public GameObject instanciados;
	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider other){
		if (other.tag == "Player") {
			StartCoroutine (instanciar_tempo ());
		}
	}

	/// <summary>
	/// Leaving stops any spawning in progress and deletes all spawned children. Unity defers
	/// Destroy to the end of the frame, so childCount stays fixed during the loop.
	/// </summary>
	void OnTriggerExit(Collider other){
		if (other.tag == "Player") {
			StopAllCoroutines ();
			for (int a = 0; a < instanciados.transform.childCount; a++) {
				Destroy (instanciados.transform.GetChild (a).gameObject);
			}
		}
	}

	IEnumerator instanciar_tempo(){
		// vitimas must have at least as many entries as posicoes, because both are indexed by i.
		for (int i = 0; i < posicoes.Length; i++) {
			GameObject criado_novo = Instantiate (vitimas [i], posicoes [i].transform.position, posicoes [i].transform.rotation) as GameObject;
			criado_novo.transform.parent = instanciados.transform;
			yield return new WaitForSeconds (.1f);
		}
	}
}
