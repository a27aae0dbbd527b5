/*
 * Shows the detector and interaction objects while a Player-tagged collider is inside this
 * trigger, and hides them again when it leaves.
 */
using UnityEngine;

public class conversarNaloja : MonoBehaviour
{
    public GameObject detector;
    public GameObject interação;
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // Entry is ignored while any of the three PlayerPrefs flags holds the string "true".
        if (other.CompareTag("Player") && PlayerPrefs.GetString("cavaloPause") != "true" && PlayerPrefs.GetString("entrouCarro") != "true" && 
            PlayerPrefs.GetString("entrouBike") != "true")
        {
            detector.SetActive(true);
            interação.SetActive(true);
        }
    }
    
    private void OnTriggerExit(Collider other)
    {
        // Exit checks only the tag, so both objects are hidden even when entry was skipped.
        if (other.CompareTag("Player") )
        {
            interação.SetActive(false);
           detector.SetActive(false);
        }
    }
}
