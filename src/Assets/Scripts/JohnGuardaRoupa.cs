/*
 * Runs timed sequences that move this character into a GuardaRoupas when its collider touches one,
 * and back out when acionarSair is called. Entering places the player, turns on that GuardaRoupas
 * camera, opens and closes the door around the Entrar animation, and raises the save events.
 * Leaving reverses these steps and swaps which character objects are active. iniciou blocks a
 * second entry until the exit finishes.
 */
using System.Collections;
using System.Collections.Generic;
using Invector.CharacterController;
using UnityEngine;
using UnityEngine.Events;

public class JohnGuardaRoupa : MonoBehaviour {

    private static string GUARDA_ROUPAS_TAG = "GuardaRoupas";
    private static string ENTRAR_TAG = "Entrar";
    private static string SAIR_TAG = "Sair";

    private Animator animator;
    public GuardaRoupas guardaRoupasAtual;

    private bool iniciou = false;
    private bool dentro = false;
    public GameObject john;
    public GameObject johnGuardaRoupas;
    public GameObject johnFora;

    public UnityEvent InicioSalvar;
    public UnityEvent FimSalvar;
    public UnityEvent FinalSairGuardaRoupas;
    public UnityEvent SalvarDados;

    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();        
    }

    void OnTriggerEnter(Collider other)
    {
        // The tag is checked on the collider that was touched, but the GuardaRoupas component may
        // be on one of its parents.
        if (!iniciou && other.CompareTag(GUARDA_ROUPAS_TAG))
        {            
            guardaRoupasAtual = other.GetComponentInParent<GuardaRoupas>();
            if(guardaRoupasAtual)
            {       
                StartCoroutine(Entrar());
            }
        } 
        
    }     

    private IEnumerator Entrar()
    {
        
        iniciou = true;
        PosicionarPlayer(guardaRoupasAtual.posicaoPlayerParaEntrar);
        guardaRoupasAtual.cameraGuardaRoupas.SetActive(true);
        //tempo para o jogo ser pausado
        yield return new WaitForSeconds(0.1f);
        guardaRoupasAtual.AbrirPorta();
        yield return new WaitForSeconds(1f);
        // The waits of 0.1, 1, 1, 0.5 and 0.5 seconds, plus the 1 second inside Salvar, add up to
        // about 4.1 seconds from contact to FimSalvar.
        animator.SetTrigger("Entrar");
        yield return new WaitForSeconds(1f);
        guardaRoupasAtual.FecharPorta();
        yield return new WaitForSeconds(0.5f);
        InicioSalvar.Invoke();
        yield return new WaitForSeconds(0.5f);
        // dentro becomes true only after SalvarDados has had one second, immediately before
        // FimSalvar fires.
        StartCoroutine(Salvar(delegate {
            dentro = true;
            FimSalvar.Invoke();
        }));
    }

    private IEnumerator Sair()
    {
        PosicionarPlayer(guardaRoupasAtual.posicaoPlayerParaSair);                
        guardaRoupasAtual.AbrirPorta();
        yield return new WaitForSeconds(1f);
        animator.SetTrigger("Sair");
        yield return new WaitForSeconds(1f);
        guardaRoupasAtual.FecharPorta();
        yield return new WaitForSeconds(1f);
        //player volta a andar aqui
        FinalSairGuardaRoupas.Invoke();
        guardaRoupasAtual.cameraGuardaRoupas.SetActive(false);
        // iniciou is cleared here rather than in acionarSair, so a trigger contact during the exit
        // animation is ignored.
        iniciou = false;        
        // john takes johnFora's rotation before it is shown again, and then johnGuardaRoupas is
        // hidden.
        john.gameObject.transform.rotation = johnFora.gameObject.transform.rotation;
        john.SetActive(true);
        johnGuardaRoupas.SetActive(false);
    }

    private void PosicionarPlayer(Transform posicao)
    {        
        transform.position = posicao.position;
        transform.rotation = posicao.rotation;
    }

    private IEnumerator Salvar(SalvarCallbackDelegate callback)
    {
        SalvarDados.Invoke();
        yield return new WaitForSeconds(1f);
        callback();
    }
    
    public void acionarSair()
    {
        dentro = false;
        StartCoroutine(Sair());
    }

    public delegate void SalvarCallbackDelegate();
}
