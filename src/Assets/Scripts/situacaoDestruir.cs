/*
 * When the player enters the trigger, enables some of the situacoes objects, chosen by the
 * sector's Situacao value. It then blocks further changes until the player has been outside for 8
 * s.
 */
using UnityEngine;
using System.Collections;

public class situacaoDestruir : MonoBehaviour {

	public SetoresManager setor; 
	public GameObject[] situacoes;
	bool podeTrocar;
	bool confirmaTroca = true;
	// Use this for initialization
	void Start () {
		podeTrocar = true;
	}

	void OnTriggerEnter (Collider other) {
		// Entering clears the confirmation so a pending esperarParaMudar will not re-enable
		// changes.
		confirmaTroca = false;
		if (other.CompareTag ("Player") && podeTrocar == true) {
			podeTrocar = false;
			// Mapping by Situacao: 2 enables element 1; 3 enables elements 1–3; 4 and 5 enable
			// elements 1–4; 6 enables elements 1–5. Element 0 is never enabled here.
			if (setor.Situacao - 1 == 1) {
				situacoes [1].SetActive (true);
			} else if (setor.Situacao - 1 == 2) {
				situacoes [1].SetActive (true);
				situacoes [2].SetActive (true);
				situacoes [3].SetActive (true);
			} else if (setor.Situacao - 1 == 3) {
				situacoes [1].SetActive (true);
				situacoes [2].SetActive (true);
				situacoes [3].SetActive (true);
				situacoes [4].SetActive (true);
			} else if (setor.Situacao - 1 == 4) {
				situacoes [1].SetActive (true);
				situacoes [2].SetActive (true);
				situacoes [3].SetActive (true);
				situacoes [4].SetActive (true);
			} else if (setor.Situacao - 1 == 5) {
				situacoes [1].SetActive (true);
				situacoes [2].SetActive (true);
				situacoes [3].SetActive (true);
				situacoes [4].SetActive (true);
				situacoes [5].SetActive (true);
			}
		}
	}

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            StartCoroutine("esperarParaMudar");
        }
    }

	/// <summary>
	/// Re-enables changes only if no new entry happened during the 8 s wait.
	/// </summary>
	IEnumerator esperarParaMudar() {
		confirmaTroca = true;
		yield return new WaitForSeconds (8);
		if (confirmaTroca) {
			podeTrocar = true;
		}
	}
}
