/*
 * On Start, activates objeto and then destroys its own GameObject, working as a one-shot enabler.
 */
using UnityEngine;

public class ligar : MonoBehaviour {

    public GameObject objeto;

    void Start()
    {
        objeto.SetActive(true);
        Destroy(this.gameObject);
    }
	
}
