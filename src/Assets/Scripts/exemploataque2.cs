/*
 * Runs a timed scene once from Start. zumbiAngry plays first, and grito follows at 0.3 s. At 1.8 s
 * john02 replaces john01 and vitima01 appears, and at 3.8 s john03 and vitima02 replace those two.
 * Both clips need an AudioSource on this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class exemploataque2 : MonoBehaviour
{
    public GameObject john01;
    public GameObject vitima01;
    public GameObject john02;
    public GameObject vitima02;
    public GameObject john03;
    public AudioClip zumbiAngry;
    public AudioClip grito;
    public AudioClip mordida;
    public GameObject preta;
    public GameObject sangue1;
    public GameObject sangue2;
    public GameObject sangue3;
    void Start()
    {
        StartCoroutine(cena());
    }

    IEnumerator cena() {

        GetComponent<AudioSource>().PlayOneShot(zumbiAngry);
        yield return new WaitForSeconds(0.3f);
        GetComponent<AudioSource>().PlayOneShot(grito);
        yield return new WaitForSeconds(1.5f);
        john01.SetActive(false);
        john02.SetActive(true);
        vitima01.SetActive(true);
        yield return new WaitForSeconds(2f);
        john02.SetActive(false);
        vitima01.SetActive(false);
        john03.SetActive(true);
        vitima02.SetActive(true);
    }
}
