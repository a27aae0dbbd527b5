/*
 * Enables the climb object once the escalar skill reaches 100. Until then, entering this trigger
 * shows a message that hides on exit.
 */
using UnityEngine;

public class liberarEscaladas : MonoBehaviour
{

    public GameObject mensagemHabilidade;

    public GameObject climb;


    void OnTriggerEnter(Collider other)

    {
        if (other.tag == "Player")
        {
            if (PersistenceManager.instance.skills.escalar <= 100)

            {
                mensagemHabilidade.SetActive(true);

            }

            // Exactly 100 passes both checks; running second, this block hides the message and
            // unlocks climbing.
            if (PersistenceManager.instance.skills.escalar >= 100)

            {
                mensagemHabilidade.SetActive(false);
                climb.SetActive(true);
                Destroy(this.gameObject);
            }
        }
    }

    void OnTriggerExit(Collider other)

    {
        if (other.tag == "Player")
        {

            mensagemHabilidade.SetActive(false);
        }
    }
}
