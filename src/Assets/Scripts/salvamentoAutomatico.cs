using UnityEngine;

public class salvamentoAutomatico : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Saves once, when this object starts. PersistenceManager.instance must already exist at
		// that point.
		PersistenceManager.instance.Save ();
	
	}
	

}
