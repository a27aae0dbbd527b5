/*
 * Activates mission objects and their UI entries by the index stored in
 * PersistenceManager.currentMission, one second after start, and turns on the soundtrack when that
 * index is above 1. proximaMissao hides the current pair, increments and stores the index, and
 * shows the next pair; for example, 2 hides element 2 and shows element 3. terminouGame only
 * increments and saves the index.
 */
using UnityEngine;
using System.Collections;

public class gerenciadorMissoes : MonoBehaviour {
	public GameObject[] missoes,missoesUI;
	public GameObject trilhaSonora;
	int indiceMissao=1;
	// Use this for initialization
	void Start () {
		StartCoroutine ("iniciarMissao");
		if (PersistenceManager.instance.currentMission > 1) {
			trilhaSonora.SetActive (true);
		}
	}
	public void proximaMissao(){
		indiceMissao = PersistenceManager.instance.currentMission;
		missoes [PersistenceManager.instance.currentMission].SetActive (false);
		missoesUI [PersistenceManager.instance.currentMission].SetActive (false);
		indiceMissao ++;
		PersistenceManager.instance.currentMission = indiceMissao;
		missoes [indiceMissao].SetActive (true);
		missoesUI [indiceMissao].SetActive (true);
	}
	IEnumerator iniciarMissao(){
		yield return new WaitForSeconds (1);
		missoes [PersistenceManager.instance.currentMission].SetActive (true);
		missoesUI [PersistenceManager.instance.currentMission].SetActive (true);
	}
	public void terminouGame(){
		indiceMissao = PersistenceManager.instance.currentMission;
		indiceMissao += 1;
		PersistenceManager.instance.currentMission = indiceMissao;
		PersistenceManager.instance.Save ();
	}
}
