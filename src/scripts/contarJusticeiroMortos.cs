using UnityEngine;

public class contarJusticeiroMortos : MonoBehaviour {
	public gerenciadorJusticeiros gerJusticeiros;
	// Use this for initialization
	void Start () {
	
		// Reports one death to the manager when this object starts, so each spawned instance
		// counts once.
		gerJusticeiros.contarMortos ();
	}
}
