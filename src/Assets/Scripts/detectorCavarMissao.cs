using UnityEngine;

public class detectorCavarMissao : MonoBehaviour
{

    public GameObject cavarMinigame;
    public GameObject controlecavar;
    public GameObject john; //== o player
    public GameObject cameraJohn; //== a camera do player01
    public GameObject mensagemInteracao; //== a mensagem de apertar o E pra cavar
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// The key is polled in FixedUpdate. After the first E this object deactivates itself, so
    /// iniciar runs only once per activation of the trigger.
    /// </summary>
    void FixedUpdate()
    {
        if (Input.GetKey("e"))
        {
            cavarMinigame.SetActive(true); //==ativar o fundo do interativo
            controlecavar.GetComponent<controleCavarMissao>().iniciar(); //== comecar o minigame
            john.SetActive(false); //== desativar o player
            cameraJohn.SetActive(false); //==desativar camera player
            mensagemInteracao.SetActive(false); //== desativar mensagem
            // This must come last: the earlier lines in this block still run in the same call,
            // before the object turns itself off.
            this.gameObject.SetActive(false); //== desativar o gatilho pq n tem ele no minigame
        }
    }
}
