/*
 * Runs the same timed sequence as exemploataque, except that grito starts together with zumbiAngry
 * at the beginning. At 0.8 s sangue01 appears and splash plays, and at 1.0 s mulher02 replaces
 * mulher01. At 3.0 s john02 replaces john01, and at 4.0 s sangue02 appears as the AudioSource's
 * own clip starts, which is stopped at 6.0 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class exemploataquehomen01 : MonoBehaviour
{
    public GameObject mulher01;
    public GameObject mulher02;
    public GameObject john01;
    public GameObject john02;
    public GameObject sangue01;
    public GameObject sangue02;
    public AudioClip zumbiAngry;
    public AudioClip splash;
    public AudioClip grito;

    void Start()
    {
        StartCoroutine(cena());
    }

    IEnumerator cena() {
        GetComponent<AudioSource>().PlayOneShot(grito);
        GetComponent<AudioSource>().PlayOneShot(zumbiAngry);
        yield return new WaitForSeconds(0.8f);
        sangue01.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(splash);
        yield return new WaitForSeconds(0.2f);
        mulher01.SetActive(false);
        mulher02.SetActive(true);
        yield return new WaitForSeconds(2f);
        john01.SetActive(false);
        john02.SetActive(true);
        yield return new WaitForSeconds(1f);
        sangue02.SetActive(true);
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(2f);
        GetComponent<AudioSource>().Stop();
    }
}
