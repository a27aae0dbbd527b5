/*
 * Toggles the player between walking and riding the bike while "e" is held, using pode as a
 * cooldown and foraBike as the on-bike state. Mounting fades, hides the walking character, its
 * trail and camera, plays a 1.5 s animation, moves the ride object to the parked bike, and enables
 * it. Dismounting reverses this and puts the parked bike where the character reappears. Both paths
 * record the state in PlayerPrefs, deactivate cavalos during the switch, change the LOD bias,
 * reset the minimap, and restore pode through tempoAlterar a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class entrarBike : MonoBehaviour
{
    public GameObject bikeObjeto;
    public GameObject bikeJogo;
    public GameObject bikeMesh;
    public GameObject bikeJogoBike;
    public GameObject posicaoColocarBike;
    public GameObject fade;
    public AudioClip yeah, torcida;
    public GameObject john;
    public GameObject cameraJohn;
    public GameObject HUDPrincipal;
    public GameObject animacaoJohn;
    public GameObject minimap;
    public GameObject trilhaJohn;
    public GameObject trilhaBike;
   
    public bool pode= true;
    public bool foraBike = true;
    public GameObject cavalos;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        if (Input.GetKey("e"))
        {
            // Both checks run in the same frame. The first sets pode to false, so the second
            // cannot also fire, and one press performs at most one transition.
            if (pode == true && foraBike==true)
            {
                
                pode = false;

                StartCoroutine(iniciarBike());
            }
            if (Input.GetKey("e") && pode == true &&foraBike==false)
            {
                
                pode = false;

                StartCoroutine(sairBike());
            }
        }
    }
    IEnumerator iniciarBike()
    {
        cavalos.SetActive(false);
        
        // The value stored under "entrouBike" is "true" here and "false" in sairBike.
        PlayerPrefs.SetString("entrouBike", "true");

        Instantiate(fade, transform.position, transform.rotation);
        animacaoJohn.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(torcida);
        trilhaJohn.SetActive(false);
        john.SetActive(false);




        // During this 1.5 s wait both john and the ride object are inactive, and only animacaoJohn
        // is shown.
        yield return new WaitForSeconds(1.5f);
        Instantiate(fade, transform.position, transform.rotation);
        animacaoJohn.SetActive(false);
       
        cameraJohn.SetActive(false);
        bikeJogoBike.transform.position = bikeObjeto.transform.position;
        bikeMesh.SetActive(false);
        bikeJogo.SetActive(true);
        // Repeats every 0.1 s until sairBike cancels it. Whenever animacaoJohn is found active
        // while riding, it forces the riding state again and sets pode to true.
        InvokeRepeating("ForcarLigarBike", 0.1f, 0.1f);
        // The bias is 2.5 while riding and goes back to 1.5 on dismount.
        QualitySettings.lodBias = 2.5f;
        foraBike = false;
        // Any exception from finding or resetting the minimap is caught and only logged, so the
        // rest of the switch still runs.
        try { minimap.GetComponent<uGUIMinimap>().Reiniciar(); }
        catch (System.Exception ex) {
            Debug.LogWarning("Minimap não foi encontrado no entrarBike > sairBike > tempoAlterar");
        }
        yield return new WaitForSeconds(0.2f);
        cavalos.SetActive(true);
        // pode becomes true again one second after this call, through tempoAlterar.
        alterarPode();

    }
    private void ForcarLigarBike()
    {
        // bikeJogo here uses Unity's object truth test, which is false when the reference is
        // unassigned or destroyed.
        if (animacaoJohn.activeSelf && bikeJogo)
        {
            print("Conflito de entrada e saída da bike resolvido");
            bikeJogo.SetActive(true);
            john.SetActive(false);
            cameraJohn.SetActive(false);
            animacaoJohn.SetActive(false);
            foraBike = false;
            trilhaJohn.SetActive(false);
            pode = true;
        }
    }
     
    IEnumerator sairBike()
    {
        cavalos.SetActive(false);
        PlayerPrefs.SetString("entrouBike", "false");
        // Cancelled first so the repeating check cannot re-enable the riding state during
        // dismount.
        CancelInvoke("ForcarLigarBike");

        Instantiate(fade, transform.position, transform.rotation);
        // The character reappears at the ride object's position; after 0.1 s the parked bike is
        // moved to the character.
        john.transform.position = bikeJogoBike.transform.position;
        john.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        bikeObjeto.transform.position = john.transform.position;
        bikeMesh.SetActive(true);
        cameraJohn.SetActive(true);
        bikeJogo.SetActive(false);
        QualitySettings.lodBias = 1.5f;
        foraBike = true;
        alterarPode();
        trilhaJohn.SetActive(true);
        try { minimap.GetComponent<uGUIMinimap>().Reiniciar(); }
        catch (System.Exception ex) {
            Debug.LogWarning("Minimap não foi encontrado no entrarBike > sairBike");
        }
        yield return new WaitForSeconds(0.1f);
        cavalos.SetActive(true);
        
    }

    /// <summary>
    /// Public way to dismount; it neither checks nor sets pode before starting sairBike.
    /// </summary>
    public void saindoBike()
    {
        StartCoroutine(sairBike());
    }
    public void alterarPode()
    {
        
        StartCoroutine(tempoAlterar());
    }
    IEnumerator tempoAlterar()
    {
        yield return new WaitForSeconds(1f);
        try { minimap.GetComponent<uGUIMinimap>().Reiniciar(); }
        catch (System.Exception ex)
        {
            Debug.LogWarning("Minimap não foi encontrado no entrarBike > sairBike > tempoAlterar");
        }
        pode = true;
    }

    /// <summary>
    /// Coroutines on this object stop when it is deactivated, so a pending tempoAlterar may never
    /// reset pode. Re-enabling the object sets pode here instead.
    /// </summary>
    private void OnEnable()
    {
        pode = true;
    }



}
