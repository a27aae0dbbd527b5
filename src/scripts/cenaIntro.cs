using UnityEngine;
using System.Collections;

/// <summary>
/// Plays the intro video while "fase3" loads in the background. A click skips the video; otherwise
/// it ends after a fixed wait.
/// </summary>
public class cenaIntro : MonoBehaviour
{
    private AsyncOperation sincronizado;
    public GameObject videoPlayer;
    public MediaPlayerCtrl video;
    public GameObject loading;
    bool skip;
    // Use this for initialization
    void Start()
    {
        StartCoroutine(carregarCena());
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // skip makes the click count only once, and also ignores clicks after the timeout.
            if (skip == false)
            {
                skip = true;
                StartCoroutine("iniciarCarregamento");

            }
        }
    }

    IEnumerator iniciarCarregamento()
    {
        video.Stop();
        yield return new WaitForSeconds(0.3f);
        loading.SetActive(true);
        yield return new WaitForSeconds(1f);
        // sincronizado must already be assigned by carregarCena, which happens one second after
        // Start.
        InvokeRepeating("verificarDone", 1, 1);
    }

    public void verificarDone()
    {
        if (sincronizado.progress == 0.9f)
        {
            sincronizado.allowSceneActivation = true; // aqui ele fica verificando de segundos em segundos se acabou de carregar

        }
    }

    IEnumerator carregarCena()
    {
        yield return new WaitForSeconds(1f); // tempo mínimo de exibição da tela
        sincronizado = Application.LoadLevelAsync("fase3"); // aqui é o carregamento dp outro level em segundo plano
        sincronizado.allowSceneActivation = false; // só permite a mudança do level quando eu quiser
        yield return new WaitForSeconds(1f);
        // The total wait after the load starts is 100 seconds, so the video ends about 101 seconds
        // after Start.
        yield return new WaitForSeconds(99f);
        skip = true;
        video.Stop();
        loading.SetActive(true);
        InvokeRepeating("verificarDone", 1, 1);


    }
}
