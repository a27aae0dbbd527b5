/*
 * perdeu switches back on the camera, both HUD objects, the minimap, the ambient music and the
 * icon referenced here.
 */
using UnityEngine;

public class gerenciadorLockpickGame : MonoBehaviour {
	public GameObject cameraJohn,hudPrincipal,hudDinamica,miniMap,musicaAmbiente,icone;
	// Use this for initialization
	void Start () {
		
	}
	public void perdeu () {
		cameraJohn.SetActive (true);
		hudDinamica.SetActive (true);
		hudPrincipal.SetActive (true);
		miniMap.SetActive (true);
		musicaAmbiente.SetActive (true);
		icone.SetActive (true);
	}
}
