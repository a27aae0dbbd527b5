using UnityEngine;

public class moveFowardCar : MonoBehaviour {

// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		// Moves a fixed 0.2 units every frame with no deltaTime scaling, so speed depends on frame
		// rate.
		transform.Translate (Vector3.forward * 0.2f);
	
	}
}
