/*
 * Activates the cave contents by proximity: furniture turns on when a "Player"-tagged collider
 * enters this trigger and off when it leaves. Only the player tag is checked here.
 */
using UnityEngine;
using Invector;
using UnityEngine.SceneManagement;
using Invector.CharacterController;
using UnityEngine.UI;
using Invector.CameraController;

namespace CompleteProject
{
    public class ligar_caverna : MonoBehaviour
    {
        public GameObject furniture;
        bool ligado = true;

        void Start()
        {
           
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player")
            {
                furniture.SetActive(true);

            }
        }

        void OnTriggerExit(Collider other)
        {
            if (other.tag == "Player")
            {
                // No count of colliders inside is kept, so any player-tagged exit turns the object
                // off.
                furniture.SetActive(false);

            }
        }
    }
}
