/*
 * Orbits this object around the world origin about the X axis at 10 degrees per second, always
 * facing the origin.
 */
using UnityEngine;

public class sollua : MonoBehaviour {
	
	void Start () {
		
	}
	

	void Update () {
		transform.RotateAround(Vector3.zero, Vector3.right, 10 * Time.deltaTime);
		transform.LookAt (Vector3.zero); 
	}
}
