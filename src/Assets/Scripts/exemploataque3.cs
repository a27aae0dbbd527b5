/*
 * Plays a timed scene once from Start by swapping which john and vitima objects are active. Both
 * clips start together. At 1 s vitima02 replaces vitima01 and cameraJohn1 turns off, and at 2 s
 * john03 and vitima03 replace john01 and vitima02. At 3.2 s john04 and vitima04 take over, at 3.9
 * s vitima05 replaces vitima04, and at 6.1 s vitima05's own AudioSource is stopped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class exemploataque3 : MonoBehaviour
{
    public GameObject john01;
    public GameObject vitima01;
    public GameObject john02;
    public GameObject vitima02;
    public GameObject john03;
    public GameObject vitima03;
    public GameObject vitima04;
    public GameObject john04;
    public GameObject vitima05;
    public AudioClip zumbiAngry;
    public AudioClip grito;
    public AudioClip mordida;
    public GameObject preta;
    public GameObject sangue1;
    public GameObject sangue2;
    public GameObject sangue3;
    public GameObject cameraJohn1;
    void Start()
    {
        StartCoroutine(cena());
    }

    IEnumerator cena() {

        GetComponent<AudioSource>().PlayOneShot(zumbiAngry);
        // Both PlayOneShot calls happen in the same frame, so the two clips overlap.
        GetComponent<AudioSource>().PlayOneShot(grito);
        yield return new WaitForSeconds(1f);
        vitima02.SetActive(true);
        cameraJohn1.SetActive(false);
        vitima01.SetActive(false);
        yield return new WaitForSeconds(1f);
        john01.SetActive(false);
        vitima02.SetActive(false);
        vitima03.SetActive(true);
        john03.SetActive(true);
        yield return new WaitForSeconds(1.2f);
        vitima03.SetActive(false);
        john03.SetActive(false);
        vitima04.SetActive(true);
        john04.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        vitima04.SetActive(false);
        vitima05.SetActive(true);
        yield return new WaitForSeconds(2.2f);
        // Requires an AudioSource on vitima05.
        vitima05.GetComponent<AudioSource>().Stop();
    }
}
