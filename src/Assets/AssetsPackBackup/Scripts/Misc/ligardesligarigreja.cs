/*
 * Swaps church models when a "Player" or "Horse" collider enters: igreja2 is activated and igreja1
 * deactivated. There is no exit handler, so the swap persists after leaving.
 */
using UnityEngine;
using Invector;
using UnityEngine.SceneManagement;
using Invector.CharacterController;
using UnityEngine.UI;
using Invector.CameraController;

namespace CompleteProject
{
    public class ligardesligarigreja : MonoBehaviour
    {
        public GameObject igreja1;
        public GameObject igreja2;

        bool ligado = true;

        void Start()
        {
           
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player" || other.CompareTag("Horse"))
            {
                igreja2.SetActive(true);
                igreja1.SetActive(false);

            }
        }
    }
}
