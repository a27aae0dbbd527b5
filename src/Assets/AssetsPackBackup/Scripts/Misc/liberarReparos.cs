/*
 * Unlocks a repair interaction once the player's reparar skill reaches 100. Entering the trigger
 * with a lower skill shows the hint; at 100 or more, consertar is enabled and this trigger
 * destroys itself. Leaving the trigger hides the hint.
 */
using UnityEngine;
using UnityEngine.UI;

public class liberarReparos : MonoBehaviour {

    public GameObject mensagemHabilidade;

    public GameObject consertar;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (PersistenceManager.instance.skills.reparar <= 100f)
            {
                mensagemHabilidade.SetActive(true);
            }

            // At exactly 100 both checks pass: the first block shows the hint, and this block
            // hides it again before unlocking.
            if (PersistenceManager.instance.skills.reparar >= 100f)
            {
                mensagemHabilidade.SetActive(false);
                consertar.SetActive(true);
                Destroy(this.gameObject);
            }
        }
    }

	void OnTriggerExit(Collider other)
	{
		if(other.tag == "Player")
		{
            mensagemHabilidade.SetActive(false);
		}
	}
}
