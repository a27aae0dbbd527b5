/*
 * Handles a mission item picked up with two E presses. The first press hides the player and main
 * HUD and shows a close-up with depth of field. The second press restores the view, advances the
 * quest when cumpreMissao is set, adds each flagged reward to the PersistenceManager inventory,
 * refreshes the counters and destroys the object. contarObjetos grants the same rewards without
 * the close-up, adds sounds and pickup effects, and also destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.CinematicEffects;

using OdinSerializer;
using UnityEngine.UI;


public class detectorObjetosMissao : MonoBehaviour
{
    public GameObject canvasObjeto;
    public GameObject john;
    /// <summary>
    /// pode ignores presses until liberarToque fires; cliques counts finished opens and routes the
    /// next press to desligarUI.
    /// </summary>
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
    public GameObject gerenciadorMissão;

    public bool madeira;
    public bool minerio;
    public bool moeda;
    public bool outro;
    public bool bau;

    public Text contadorMadeira;
    public Text contadorMinerio;
    public Text contadorMoeda;

    public AudioClip somMoedas;
    public GameObject moedasHolografcas;

    // Start is called before the first frame update
    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
        // No press is handled while "cavaloPause", "entrouCarro" or "entrouBike" is "true";
        // because cliques changes only 0.3 s later, one press never both opens and closes.
        if (Input.GetKeyDown("e") && pode && PlayerPrefs.GetString("cavaloPause") != "true" && PlayerPrefs.GetString("entrouCarro") != "true" && PlayerPrefs.GetString("entrouBike") != "true")
        {

            pode = false;

            if (cliques == 0)
            {
                ligarUI();
            }
            if (cliques >= 1)
            {
                desligarUI();
            }
            
        }
    }


    void OntriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            contarObjetos();
        }
    }

    void ligarUI()
    {
        Cursor.visible = false;
        john.SetActive(false);
        dof = johnCamera.GetComponent<DepthOfField>();
        dof.enabled = true;
        hudPrincipal.SetActive(false);
        canvasObjeto.SetActive(true);
        hudObjeto.SetActive(true);
        // Re-arms input after 0.3 s and sets cliques to 1.
        StartCoroutine(liberarToque());
    }

    void desligarUI()
    {
        Cursor.visible = false;
        objeto.GetComponent<BoxCollider>().enabled = false;
        dof = johnCamera.GetComponent<DepthOfField>();
        dof.enabled = false;
        hudPrincipal.SetActive(true);
        hudObjeto.SetActive(false);
        canvasObjeto.SetActive(false);
        nomeInteracao.SetActive(false);
        // The quest advance runs before the rewards. cumprirMissao looks up gerenciadorMissoes
        // with GetComponent on every call, so gerenciadorMissão must carry that component.
        if (cumpreMissao)
        {
            cumprirMissao();
        }


        if (outro)
        {
            tocadorSom.GetComponent<AudioSource>().Play();
        }
        if (madeira)
        {
            PersistenceManager.instance.inventory.madeiras += 1;
            contadorMadeira.GetComponent<AudioSource>().Play();
            contadorMadeira.text = PersistenceManager.instance.inventory.madeiras.ToString();
        }

        if (minerio)
        {
            PersistenceManager.instance.inventory.minerios += 1;
            contadorMinerio.GetComponent<AudioSource>().Play();
            contadorMinerio.text = PersistenceManager.instance.inventory.minerios.ToString();
        }

        // moeda adds 3 coins, so 7 coins become 10. PlayOneShot plays somMoedas over whatever
        // tocadorSom is already playing instead of replacing it.
        if (moeda)
        {
            PersistenceManager.instance.inventory.moedas += 3;
            contadorMoeda.GetComponent<AudioSource>().Play();
            contadorMoeda.text = PersistenceManager.instance.inventory.moedas.ToString();

            tocadorSom.GetComponent<AudioSource>().PlayOneShot(somMoedas);
        }

        // bau adds 10 coins, so with moedas at 5 and both moeda and bau set the counter ends at
        // 18. Unlike in contarObjetos, no one-shot coin sound is played here.
        if (bau)
        {
            PersistenceManager.instance.inventory.moedas += 10;
            contadorMoeda.GetComponent<AudioSource>().Play();
            contadorMoeda.text = PersistenceManager.instance.inventory.moedas.ToString();

        }


        john.SetActive(true);
        desligarInteracao();
        // Destroy is applied at the end of the frame, so the calls above still run first.
        Destroy(objeto);
    }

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

    void cumprirMissao()
    {
        gerenciadorMissão.GetComponent<gerenciadorMissoes>().proximaMissao();
    }

    /// <summary>
    /// Unlike desligarUI, madeira and minerio also replay tocadorSom's clip here, bau plays
    /// somMoedas, and each flag triggers its effect on john's animacaoObjetosColetados.
    /// </summary>
    void contarObjetos()
    {
        if (cumpreMissao)
        {
            cumprirMissao();
        }

        if (outro)
        {
            tocadorSom.GetComponent<AudioSource>().Play();
        }

        if (madeira)
        {
            PersistenceManager.instance.inventory.madeiras += 1;
            contadorMadeira.GetComponent<AudioSource>().Play();
            contadorMadeira.text = PersistenceManager.instance.inventory.madeiras.ToString();
            tocadorSom.GetComponent<AudioSource>().Play();
            john.GetComponent<animacaoObjetosColetados>().acionarefeitoMadeira();
        }

        if (minerio)
        {
            PersistenceManager.instance.inventory.minerios += 1;
            contadorMinerio.GetComponent<AudioSource>().Play();
            contadorMinerio.text = PersistenceManager.instance.inventory.minerios.ToString();
            tocadorSom.GetComponent<AudioSource>().Play();
            john.GetComponent<animacaoObjetosColetados>().acionarefeitoMinerio();
        }

        if (moeda)
        {
            PersistenceManager.instance.inventory.moedas += 3;
            contadorMoeda.GetComponent<AudioSource>().Play();
            contadorMoeda.text = PersistenceManager.instance.inventory.moedas.ToString();

            tocadorSom.GetComponent<AudioSource>().PlayOneShot(somMoedas);
            john.GetComponent<animacaoObjetosColetados>().acionarefeitoMoeda();
        }

        if (bau)
        {
            PersistenceManager.instance.inventory.moedas += 10;
            contadorMoeda.GetComponent<AudioSource>().Play();
            contadorMoeda.text = PersistenceManager.instance.inventory.moedas.ToString();

            tocadorSom.GetComponent<AudioSource>().PlayOneShot(somMoedas);
            john.GetComponent<animacaoObjetosColetados>().acionarefeitoBau();
        }

        john.SetActive(true);
        desligarInteracao();
        Destroy(objeto);
    }

    /// <summary>
    /// Shows objetoColetado for one second if it is non-null, then destroys objeto either way.
    /// </summary>
    IEnumerator efeito(GameObject objetoColetado)
    {
        if (objetoColetado)
        {
            objetoColetado.SetActive(true);
            yield return new WaitForSeconds(1);
            objetoColetado.SetActive(false);
        }

        Destroy(objeto);
    }
}
