/*
 * Start resets the PlayerPrefs flag entrouCarro to false. The first E press after that sets it to
 * true, spawns johnDriver at pos, shows motorista and hides interacao, john and johnCamera. About
 * 0.3 s later the minimap's uGUIMinimap is restarted.
 */
using UnityEngine;
using System.Collections;
public class entrarSairdoCarro : MonoBehaviour
{
    public GameObject john;
    public GameObject johnCamera;
    public GameObject motorista;
    public GameObject pos;
    public GameObject johnDriver;
    public GameObject interacao;
    GameObject johnMotorista;
    public GameObject minimap;
    void Start()
    {
        PlayerPrefs.SetString("entrouCarro", "false");
    }

    void Update()
    {
        // The flag makes entering one-shot, and this script sets it back to false only in Start.
        if(Input.GetKeyDown("e") && PlayerPrefs.GetString("entrouCarro") == "false"){
            PlayerPrefs.SetString("entrouCarro", "true");
            Instantiate(johnDriver, pos.transform.position, pos.transform.rotation);
            StartCoroutine("desligarItens");
        }
    }

    IEnumerator desligarItens() {
        motorista.SetActive(true);
        interacao.SetActive(false);
        john.SetActive(false);
        johnCamera.SetActive(false);
        yield return new WaitForSeconds(0.3f);
        minimap.GetComponent<uGUIMinimap>().Reiniciar();
    }
}
