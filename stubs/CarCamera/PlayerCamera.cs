// Stand-in for the car's follow camera (an outside asset): it follows the car once started.
using UnityEngine;

public class PlayerCamera : MonoBehaviour
{
    public void Start() { }
}
