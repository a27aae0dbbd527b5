/*
 * Starts loading the "menu" scene asynchronously as soon as this object starts.
 */
using UnityEngine;

public class introducao : MonoBehaviour {
    AsyncOperation sincronizado;
    
    void Start ()
    {
        sincronizado = Application.LoadLevelAsync("menu");
    }
}
