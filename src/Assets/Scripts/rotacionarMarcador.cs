/*
 * Keeps a map marker in step with the player every frame. While PlayerPrefs says the player is in
 * a car or on a bike, a generic marker is shown at this position and this image is hidden.
 * Otherwise this image shows and turns with the player.
 */
using UnityEngine;

public class rotacionarMarcador : MonoBehaviour {
	
	public GameObject john;
	public GameObject marcadorGenerico;

	// Use this for initialization
	void Start () {
	
		if (PlayerPrefs.GetString ("entrouCarro") == "true" || PlayerPrefs.GetString ("entrouBike") == "true") {
			marcadorGenerico.SetActive (true);
			marcadorGenerico.transform.position = this.gameObject.transform.position;
			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
		} else {
			marcadorGenerico.SetActive (false);
			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = true;
			// The player's yaw is negated onto the z axis, so a yaw of 90 degrees gives a z
			// rotation of -90.
			this.gameObject.transform.rotation = Quaternion.Euler (0, 0, -john.transform.eulerAngles.y);
		}
	
	}


	
	// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetString ("entrouCarro") == "true" || PlayerPrefs.GetString ("entrouBike") == "true") {
			marcadorGenerico.SetActive (true);
			marcadorGenerico.transform.position = this.gameObject.transform.position;
			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = false;
		} else {
			marcadorGenerico.SetActive (false);
			this.gameObject.GetComponent<UnityEngine.UI.Image>().enabled = true;
			this.gameObject.transform.rotation = Quaternion.Euler (0, 0, -john.transform.eulerAngles.y);
		}
		
	}
}
