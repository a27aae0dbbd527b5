/*
 * Works as the same proximity trigger, but entry also has the detector's
 * verificadorConstruirMateriais component run verificar, and exit hides both message objects as
 * well.
 */
using UnityEngine;

public class conversarPonte : MonoBehaviour
{
    public GameObject detector;
    public GameObject interação;
    public GameObject mensagem1;
    public GameObject mensagem2;
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Entry needs all three PlayerPrefs flags to differ from "true"; exit ignores them.
        if (other.CompareTag("Player") && PlayerPrefs.GetString("cavaloPause") != "true" && PlayerPrefs.GetString("entrouCarro") != "true" &&
            PlayerPrefs.GetString("entrouBike") != "true")
        {
            interação.SetActive(true);
            detector.SetActive(true);
            detector.GetComponent<verificadorConstruirMateriais>().verificar();

        }
    }
    
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player") )
        {
            interação.SetActive(false);
           detector.SetActive(false);
            // Hiding both messages on exit means none is left showing on the next approach.
            mensagem1.SetActive(false);
            mensagem2.SetActive(false);
        }
    }
}
