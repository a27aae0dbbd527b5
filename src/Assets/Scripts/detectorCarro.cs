using UnityEngine;

public class detectorCarro : MonoBehaviour
{
    public GameObject esfera;
    public GameObject carro;
    public GameObject detector;
    public GameObject interação;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        // The trigger reacts only when the player is not riding anything, using the same "true"
        // string flags as the other detectors.
        if (other.CompareTag("Player") && PlayerPrefs.GetString("cavaloPause") != "true" && PlayerPrefs.GetString("entrouCarro") != "true" && 
            PlayerPrefs.GetString("entrouBike") != "true")
        {
            detector.SetActive(true);
            interação.SetActive(true);
            esfera.SetActive(false);
        }
    }
    
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerPrefs.GetString("entrouCarro", "false");
            interação.SetActive(false);
            detector.SetActive(false);
            esfera.SetActive(true);
            // The sphere is moved to wherever the car is now, since the car may have been driven
            // away while the sphere was hidden.
            esfera.transform.position = carro.transform.position; //manter a esfera no local do carro pois ela deve permanecer ativo
        }
    }
}
