/*
 * Preloads scene "fase3" with activation held, then shows and plays a video about 18.5 seconds in.
 * Once verificarCarregamento is called, it polls every 3 seconds and lets the scene activate when
 * loading reaches 0.9, where Unity holds progress for a held scene.
 */
using UnityEngine;
using System.Collections;

public class iniciarProcesso : MonoBehaviour
{

	public GameObject gerenciador;
	public MediaPlayerCtrl objetoVideo;
	public GameObject video;
	public GameObject loading;
	AsyncOperation sincronizado;

	void Start()
	{
		StartCoroutine(tempoIniciar());

	}


	IEnumerator tempoIniciar()
	{
		yield return new WaitForSeconds(0.5f);
		sincronizado = Application.LoadLevelAsync("fase3");
		sincronizado.allowSceneActivation = false;
		yield return new WaitForSeconds(15);
		video.SetActive(true);
		gerenciador.SetActive(true);
		yield return new WaitForSeconds(3);
		objetoVideo.Play();
		loading.SetActive(false);
	}

	public void verificarCarregamento()
	{
		InvokeRepeating("verificarDone", 3, 3);
	}

	public void verificarDone()
	{
		if (sincronizado.progress == 0.9f)
		{
			sincronizado.allowSceneActivation = true;
		}
	}



}
