/*
 * Loads the menu scene once the video player raises its end event.
 */
using UnityEngine;

public class finalCreditos : MonoBehaviour {
	public	MediaPlayerCtrl	m_srcVideo;
	// Use this for initialization
	void Start () {
		m_srcVideo.OnEnd += OnEnd;
	}
	void OnEnd(){
		Application.LoadLevel("menu");
	}
}
