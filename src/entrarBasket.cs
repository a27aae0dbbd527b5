/*
 * Starts the basketball minigame while "e" is held. The pode flag blocks repeats; the coroutine
 * then switches the player through ligarDesligarJohn, plays audio, shows an intro for 1.5 s, and
 * activates the game object, calling iniciarJogobasket on it. pode stays false until something
 * calls the public alterarPode. That call lets the ball fall under gravity for 0.2 s, then freezes
 * it again and allows re-entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class entrarBasket : MonoBehaviour
{
    public GameObject introducaoBasket;
    public GameObject basketGame;
    public GameObject fade;
    public AudioClip yeah, torcida;
    public GameObject bola;
    public GameObject onOff;
    private bool pode = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, so pode alone keeps a held key from
        // starting the coroutine repeatedly.
        if (Input.GetKey("e"))
        {
            if (pode==true)
            {
                pode = false;
                StartCoroutine(iniciarBasket());
                
            }


        }
        
    }
    IEnumerator iniciarBasket()
    {
        onOff.GetComponent<ligarDesligarJohn>().entrarBasket();
        Instantiate(fade, transform.position, transform.rotation);
        // Both clips play at the same moment on this object's AudioSource.
        GetComponent<AudioSource>().PlayOneShot(yeah);
        GetComponent<AudioSource>().PlayOneShot(torcida);
        introducaoBasket.SetActive(true);
        
        yield return new WaitForSeconds(1.5f);
       
        Instantiate(fade, transform.position, transform.rotation);
        introducaoBasket.SetActive(false);
        basketGame.SetActive(true);
        
        basketGame.GetComponent<jogarbasket>().iniciarJogobasket();

    }
    public void alterarPode()
    {
        
        bola.GetComponent<Rigidbody>().isKinematic = false;
        bola.GetComponent<Rigidbody>().useGravity = true;
        StartCoroutine(tempoAlterar());
    }
    IEnumerator tempoAlterar()
    {
        // Gravity stays on for only 0.2 s; then the ball is made kinematic again and entry is
        // re-allowed.
        yield return new WaitForSeconds(0.2f);
        bola.GetComponent<Rigidbody>().useGravity = false;
        bola.GetComponent<Rigidbody>().isKinematic = true;
        pode = true;
    }


}
