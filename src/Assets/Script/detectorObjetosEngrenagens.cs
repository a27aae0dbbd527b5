/*
 * Runs a two-press close-up pickup. The first E press hides the player and main HUD and turns on
 * depth of field. The second press restores them, plays a sound, calls adicionarEngrenagens on the
 * gerenciadorEngrenagens component and destroys the object. Unlike the other pickup detectors,
 * this one checks no PlayerPrefs flags before reacting to the key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CinematicEffects;

using OdinSerializer;
using UnityEngine.UI;


public class detectorObjetosEngrenagens : MonoBehaviour
{
    public GameObject canvasObjeto;
    public GameObject john;
    private bool pode = true;

    public Camera johnCamera;
    private DepthOfField dof;
    public GameObject hudPrincipal;
    public GameObject hudObjeto;
    private int cliques;

    public GameObject objeto;
    public GameObject nomeInteracao;
    public AudioSource tocadorSom;
    public bool cumpreMissao;
    public GameObject gerenciadorEngrenagem;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // cliques only rises in liberarToque, so on the first press the second if is still false
        // and only ligarUI runs.
        if (Input.GetKeyDown("e") && pode)
        {

            pode = false;

            if (cliques == 0)
            {
                print("entrou");
                ligarUI();
            }
            if (cliques >= 1)
            {
                desligarUI();
            }
            
        }
    }

    void ligarUI()
    {
        john.SetActive(false);
        dof = johnCamera.GetComponent<DepthOfField>();
        dof.enabled = true;
        hudPrincipal.SetActive(false);
        canvasObjeto.SetActive(true);
        hudObjeto.SetActive(true);
        StartCoroutine(liberarToque());
    }

    void desligarUI()
    {
        objeto.GetComponent<BoxCollider>().enabled = false;
        john.SetActive(true);
        dof = johnCamera.GetComponent<DepthOfField>();
        dof.enabled = false;
        hudPrincipal.SetActive(true);
        hudObjeto.SetActive(false);
        canvasObjeto.SetActive(false);
        nomeInteracao.SetActive(false);
        tocadorSom.GetComponent<AudioSource>().Play();
        // The gear count is handed to gerenciadorEngrenagens; this component keeps no count of its
        // own.
        gerenciadorEngrenagem.GetComponent<gerenciadorEngrenagens>().adicionarEngrenagens();
        desligarInteracao();
        Destroy(objeto);
    }

    /// <summary>
    /// After 0.3 s this allows input again and sets cliques to 1; presses in between are ignored
    /// because pode is false.
    /// </summary>
    IEnumerator liberarToque()
    {
        yield return new WaitForSeconds(0.3f);
        pode = true;
        cliques += 1;
    }

    public void ligarInteracao()
    {
        nomeInteracao.SetActive(true);
    }
    
    public void desligarInteracao()
    {
        nomeInteracao.SetActive(false);
    }
    
}
