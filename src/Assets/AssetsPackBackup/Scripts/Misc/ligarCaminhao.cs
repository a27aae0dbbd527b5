/*
 * Shows the truck object only while the player is inside this trigger and the PlayerPrefs string
 * "monsterTruck" is exactly "true".
 */
using UnityEngine;

namespace CompleteProject
{
    public class ligarCaminhao : MonoBehaviour
    {
        public GameObject caminhao;

        void OnTriggerEnter(Collider other)
        {

            if (other.CompareTag("Player") && PlayerPrefs.GetString("monsterTruck") == "true")
            {
                caminhao.SetActive(true);
            }
        }

        void OnTriggerExit(Collider other)
        {
            // The exit ignores the PlayerPrefs flag, so the truck is hidden on any player exit.
            if (other.CompareTag("Player"))
            {
                caminhao.SetActive(false);
            }

        }
    }

}
