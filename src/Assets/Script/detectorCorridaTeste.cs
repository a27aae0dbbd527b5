/*
 * Shows a race invitation dialog when E is held and then starts or cancels the race from its two
 * buttons. The PlayerPrefs string "iniciou_corrida" is the shared open-dialog flag: Start clears
 * it, Update sets it, negarCorrida clears it one second later, and aceitarCorrida leaves it set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class detectorCorridaTeste : MonoBehaviour
{
    public GameObject zumbiNovo;
    public GameObject johnPlayer;
    public GameObject corrida;
    public GameObject posCorrida;
    public GameObject canvasConversa;
    public GameObject som;
    public GameObject setoresNPC;
    public GameObject minimap;
    public GameObject carros;
    public GameObject bicicletas;
    public GameObject cavalos;
    public GameObject onOff;
    public gerenciadorMapaMenu pauseMenu;

    void Start()
    {
        // PlayerPrefs persists between sessions, so this clears any value left over from an
        // earlier run.
        PlayerPrefs.SetString("iniciou_corrida", "false");
    }
    private void Update()
    {
        // Input.GetKey is true on every frame the key is held, so the flag test is what stops the
        // dialog from reopening each frame; it also stays shut while "cavaloPause", "entrouCarro"
        // or "entrouBike" is "true".
        if (Input.GetKey("e") && PlayerPrefs.GetString("iniciou_corrida") != "true" && PlayerPrefs.GetString("cavaloPause") != "true" && PlayerPrefs.GetString("entrouCarro") != "true" && PlayerPrefs.GetString("entrouBike") != "true")
        {
            PlayerPrefs.SetString("iniciou_corrida", "true");
            pauseMenu.enabled = false;
            canvasConversa.SetActive(true);
            Cursor.visible = true;
            som.SetActive(false);

        }
    }

    public void aceitarCorrida()
    {
        pauseMenu.enabled = true;
        onOff.GetComponent<ligarDesligarJohn>().entrarDesafios();
        GetComponent<AudioSource>().Play();
        // Spawns the race prefab at posCorrida's pose; the flag stays "true", so Update cannot
        // reopen the dialog during the race.
        Instantiate(corrida, posCorrida.transform.position, posCorrida.transform.rotation);
        zumbiNovo.SetActive(false);
        johnPlayer.SetActive(false);
        canvasConversa.SetActive(false);
        setoresNPC.SetActive(false);
        minimap.SetActive(false);
        carros.SetActive(false);
        bicicletas.SetActive(false);
        cavalos.SetActive(false);
        Cursor.visible = false;
    }

    public void negarCorrida()
    {
        pauseMenu.enabled = true;
        GetComponent<AudioSource>().Play();
        canvasConversa.SetActive(false);
        zumbiNovo.SetActive(true);
        johnPlayer.SetActive(true);
        som.SetActive(true);
        // The one-second wait means a still-held E key cannot reopen the dialog right after it is
        // declined.
        StartCoroutine("esperarTempoCorrer");
        Cursor.visible = false;
    }

    IEnumerator esperarTempoCorrer()
    {
        yield return new WaitForSeconds(1);
        PlayerPrefs.SetString("iniciou_corrida", "false");
    }
}
