/*
 * Plays open and close animator triggers, each with the same door sound, and holds the camera and
 * the entry and exit transforms that JohnGuardaRoupa reads while moving the player in and out.
 */
using UnityEngine;

public class GuardaRoupas : MonoBehaviour {

    private static string OPEN_TRIGGER = "Open";
    private static string CLOSE_TRIGGER = "Close";

    public GameObject cameraGuardaRoupas;
    public Transform posicaoPlayerParaEntrar;
    public Transform posicaoPlayerParaSair;

    private Animator animator;

    public AudioClip portaAbrindo;

    // Use this for initialization
    void Start () {
        animator = GetComponent<Animator>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Start must have run first, because the Animator is cached there.
    /// </summary>
    public void AbrirPorta()
    {
        animator.SetTrigger(OPEN_TRIGGER);
        GetComponent<AudioSource>().PlayOneShot(portaAbrindo);       
    }


    public void FecharPorta()
    {
        animator.SetTrigger(CLOSE_TRIGGER);
        GetComponent<AudioSource>().PlayOneShot(portaAbrindo);        
    }

}
