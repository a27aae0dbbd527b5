/*
 * Finds the minimap object by path at start and, when reencontrar is called, asks its uGUIMinimap
 * to restart.
 */
using UnityEngine;

public class reencontrarPlayerNoMapa : MonoBehaviour {

	public GameObject minimap;

	// Use this for initialization
	void Start () {
	
		minimap = GameObject.Find ("zumbinovo/UI");
	
	}

 public void reencontrar ()
	{
	
		minimap.GetComponent<uGUIMinimap> ().ReiniciarComTempo ();

	}
}
