/*
 * At start, runs three light coroutines in parallel. Yellow and red flicker 30 times and end
 * switched off, while green switches off after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class apagarSemaforo : MonoBehaviour {
	public GameObject amarela, vermelha, verde; //semaforos das luzes
	
	void Start () {
		StartCoroutine("piscarAmarela");
		StartCoroutine("piscarVermelha");
		StartCoroutine("Verde");
	}
	
	
	 IEnumerator piscarAmarela(){
		// 30 cycles of 0.02 s + 0.02 s give about 1.2 s of flicker.
		for (int i = 0; i < 30; i++){
			amarela.SetActive(true);
			yield return new WaitForSeconds(0.02f);
			amarela.SetActive(false);
			yield return new WaitForSeconds(0.02f);
		}
		amarela.SetActive(false);
	}


	IEnumerator piscarVermelha(){
		// 30 cycles of 0.022 s + 0.03 s give about 1.56 s, so red stops flickering after yellow.
		for (int i = 0; i < 30; i++){
			vermelha.SetActive(true);
			yield return new WaitForSeconds(0.022f);
			vermelha.SetActive(false);
			yield return new WaitForSeconds(0.03f);
		}
		vermelha.SetActive(false);
	}
	
	

	 IEnumerator Verde(){
		yield return new WaitForSeconds(1);
		verde.SetActive(false);
	}

}
