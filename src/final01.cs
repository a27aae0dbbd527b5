/*
 * Shows the dialogue object one second after the video ends, or one second after the first left
 * click stops it early.
 */
using UnityEngine;
using System.Collections;

public class final01 : MonoBehaviour {

	public	MediaPlayerCtrl	m_srcVideo;
	public GameObject dialogo;
	/// <summary>
	/// Latches on the first click, so later clicks are ignored.
	/// </summary>
	bool pulou;
	// Use this for initialization
	void Start () {
		m_srcVideo.OnEnd += OnEnd;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			if (!pulou) {
				pulou = true;
				pularVideo ();
			}
		}
	}
	void OnEnd(){
		print ("terminou");
		StartCoroutine ("next");
	}
	IEnumerator next(){
		yield return new	WaitForSeconds(1);
		dialogo.SetActive (true);
	}
	void pularVideo(){
		m_srcVideo.Stop ();
		StartCoroutine ("next");
	}
}
