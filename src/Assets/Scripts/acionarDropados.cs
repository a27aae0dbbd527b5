/*
 * Collectible trigger for dropped wood, ore or coins. When a Player-tagged collider enters and
 * none of the horse, car or bike PlayerPrefs flags is "true", it credits the player's
 * animacaoObjetosColetados and destroys itself.
 */
using UnityEngine;

public class acionarDropados : MonoBehaviour {
	/// <summary>
	/// Inspector flags choosing what is credited. Each flag that is set makes its own call, so an
	/// object with several flags credits several resources.
	/// </summary>
	public bool madeira, minerio, moedas;

    void Start()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Pickups are blocked while the player is on a horse, in a car or on a bike.
            if (PlayerPrefs.GetString("cavaloPause") != "true" && PlayerPrefs.GetString("entrouCarro") != "true" && PlayerPrefs.GetString("entrouBike") != "true")
            {
                if (madeira == true)
                {
                    other.GetComponent<animacaoObjetosColetados>().pegouMadeiraDropada();
                    // Destroy takes effect at the end of the frame, so the later flag checks in
                    // this call still run.
                    Destroy(this.gameObject);
                }
                if (minerio == true)
                {
                    other.GetComponent<animacaoObjetosColetados>().pegouMinerioDropada();
                    Destroy(this.gameObject);
                }
                if (moedas == true)
                {
                    other.GetComponent<animacaoObjetosColetados>().pegouMoedaDropada();
                    Destroy(this.gameObject);
                }
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            
        }
    }
}
