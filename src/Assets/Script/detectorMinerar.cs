using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using OdinSerializer;

public class detectorMinerar : MonoBehaviour
{
    public GameObject cavarMinigame;
    public GameObject controlecavar;
    public GameObject john;
    public GameObject cameraJohn;
    public GameObject mensagemInteracao;

    public bool reiniciar;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(liberarReiniciar());
    }

    public void Reiniciar()
    {
        StartCoroutine(liberarReiniciar());
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // FixedUpdate can run several times in a frame, or not at all. The reiniciar flag stops a
        // held E from relaunching the minigame.
        if (Input.GetKey("e"))
        {
            if (reiniciar == true)
            {
                reiniciar = false;
                cavarMinigame.SetActive(true);
                controlecavar.GetComponent<minerar>().iniciarTudo();
                // JOHN DESATIVADO / NÃO ESCONDIDO (PEDINDO PARA COLOCARMOS ISSO POR CAMERA DESATIVADA)
                john.SetActive(false);
                cameraJohn.SetActive(false);
                mensagemInteracao.SetActive(false);
                // Disabling this object also stops its coroutines. Reactivate it before calling
                // Reiniciar, since StartCoroutine fails on an inactive object.
                gameObject.SetActive(false);
            }
        }
    }

    IEnumerator liberarReiniciar()
    {
        yield return new WaitForSeconds(0.1f);
        reiniciar = true;
    }
}
