using UnityEngine;
using System.Collections;

public class cenaInicial : MonoBehaviour {

    public GameObject loading;
    private AsyncOperation sincronizado;

    void Start() {
        StartCoroutine(iniciar());

    }

    /// <summary>
    /// The menu loads directly once the stored "config" value equals "true". For any other value,
    /// the loading screen is hidden and the flag is stored for later launches.
    /// </summary>
    IEnumerator iniciar() {
        yield return new WaitForSeconds(2f);
        if (PlayerPrefs.GetString("config") == "true") {
            Application.LoadLevel("menu");
        }
        if (PlayerPrefs.GetString("config") != "true") {
            loading.SetActive(false);
            PlayerPrefs.SetString("config", "true");
        }
    }

    public void next() {
        loading.SetActive(true);
        StartCoroutine(verificarCarregamento());

    }
    IEnumerator verificarCarregamento() {
        yield return new WaitForSeconds(1f); // tempo mínimo de exibição da tela
        sincronizado = Application.LoadLevelAsync("menu"); // aqui é o carregamento dp outro level em segundo plano
        // The load runs in the background, but the scene switch waits until verificarDone allows
        // it.
        sincronizado.allowSceneActivation = false; // só permite a mudança do level quando eu quiser
        // Polls once per second, starting one second later.
        InvokeRepeating("verificarDone", 1, 1);
    }

    public void verificarDone() {
        // While activation is held back, async loading stops at progress 0.9.
        if (sincronizado.progress == 0.9f) {
            sincronizado.allowSceneActivation = true; // aqui ele fica verificando de segundos em segundos se acabou de carregar

        }
    }



}
