/*
 * At Start, hides covasAntigas and shows covasAtuais, swapping one set of graves for the other
 * once.
 */
using UnityEngine;

public class ligarCovas : MonoBehaviour {

    public GameObject covasAntigas;
    public GameObject covasAtuais;

	// Use this for initialization
	void Start () {
        covasAntigas.SetActive(false);
        covasAtuais.SetActive(true);
	}
}
