/*
 * Plays a timed scene once from Start. At 2 s vitima02 replaces vitima01 and john01, john02
 * appears at 2.9 s, and vitima02's own AudioSource plays at 3.3 s. sangue1 appears at 4.0 s, and
 * vitima02 is hidden at 6.3 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class exemploataque4 : MonoBehaviour
{
    public GameObject john01;
    public GameObject vitima01;
    public GameObject john02;
    public GameObject vitima02;
    public AudioClip zumbiAngry;
    public AudioClip grito;
    public AudioClip mordida;
    public GameObject sangue1;
    public GameObject cameraJohn1;
    void Start()
    {
        StartCoroutine(cena());
    }
    IEnumerator cena() {
        yield return new WaitForSeconds(2f);
        vitima01.SetActive(false);
        john01.SetActive(false);
        vitima02.SetActive(true);
        yield return new WaitForSeconds(0.9f);
        john02.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        vitima02.GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(0.7f);
        sangue1.SetActive(true);
        yield return new WaitForSeconds(2.3f);
        vitima02.SetActive(false);
    }
}
