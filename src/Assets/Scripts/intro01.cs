/*
 * Plays the intro video. When it ends, or the player clicks to skip, it waits 1 second, shows the
 * loading object, waits 1 more and asks iniciarProcesso to start polling for the preloaded scene;
 * pulou stops a click from starting that sequence again once it has begun.
 */
using UnityEngine;
using System.Collections;

public class intro01 : MonoBehaviour {
    public MediaPlayerCtrl m_srcVideo;

    public GameObject loading;
    bool pulou = false;

    public iniciarProcesso processo;
    // Use this for initialization
    void Start () {
        m_srcVideo.OnEnd += OnEnd;

    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && pulou == false)
        {
            pulou = true;
            pularVideo();
        }
    }
    void OnEnd()

    {
        pulou = true;
        StartCoroutine("next");
    }

    IEnumerator next()
    {
        yield return new WaitForSeconds(1);
        loading.SetActive(true);
        yield return new WaitForSeconds(1);
        processo.verificarCarregamento();

    }

    void pularVideo()

    {
        m_srcVideo.Stop();
        StartCoroutine("next");
    }
}
