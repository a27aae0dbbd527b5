/*
 * Activates predio when a "Player" or "Horse" collider enters this trigger; nothing here
 * deactivates it, so it stays active once shown.
 */
using UnityEngine;
using Invector;
using UnityEngine.SceneManagement;
using Invector.CharacterController;
using UnityEngine.UI;
using Invector.CameraController;

namespace CompleteProject
{
    public class ligarpredio : MonoBehaviour
    {
        public GameObject predio;

        void Start()
        {
           
        }

        void OnTriggerEnter(Collider other)
        {
            if (other.tag == "Player" || other.CompareTag("Horse"))
            {
                predio.SetActive(true);

            }
        }
    }
}
