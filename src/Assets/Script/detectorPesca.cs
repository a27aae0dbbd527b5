/*
 * Starts the fishing minigame when E is held and reiniciar allows it. The flag is cleared, the
 * minigame is shown and started through FishingPoint, the icon and prompt are hidden, and this
 * object is deactivated. Start and Reiniciar set the flag again after 0.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class detectorPesca : MonoBehaviour
{
    public GameObject pescarMinigame;

    public GameObject john;
    public GameObject cameraJohn;
    public GameObject mensagemInteracao;
    public GameObject iconePesca;
    public bool reiniciar;
    public FishingPoint fishingControle;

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
        // GetKey stays true while the key is held, so clearing reiniciar first makes a held key
        // start the game only once.
        if (Input.GetKey("e"))
        {
            if (reiniciar == true)
            {
                reiniciar = false;

                pescarMinigame.SetActive(true);
                iconePesca.SetActive(false);
                  mensagemInteracao.SetActive(false);
                fishingControle.iniciarPesca();
                gameObject.SetActive(false);
            }
        }
    }

    IEnumerator liberarReiniciar()
    {
        yield return new WaitForSeconds(0.2f);
        reiniciar = true;
    }
}
