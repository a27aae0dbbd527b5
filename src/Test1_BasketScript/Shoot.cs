/*
 * Handles the player's throw, hoop tracking and the round's sound effects. Holding the left mouse
 * button charges power from 0 to 1 over one second. Releasing it spawns a ball whose speed scales
 * with power, and pegarBola sets inHand back to true 0.1 seconds later. Each frame it also marks
 * which hoop the camera faces and that hoop's scaled distance, for HUD. PlaySound sends each sound
 * ID to a fixed AudioSource channel created in Start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Shoot : MonoBehaviour 
{
	public GameObject hud;
	public HUD hudScript;
	private MouseLook playerLookY;
	public GameObject ballGo;
	public GameObject handsG;
	public GameObject hands;

	public static int ID_Bounce = 1;
	public static int ID_Yeah = 2; 
   	public static int ID_Last5secToStart = 3;
   	public static int ID_Bell = 4;
	public static int ID_Cheer = 5;
	public AudioClip[] clips;
	IList<AudioSource> _channels;
	public int channelCount;
	public static int ID_BackgroundMusic;
	public float power;
	public float distanceHoop1;
	public float distanceHoop2;
	/// <summary>
	/// Sound step: 0 before the first sound after the countdown, 1 after that sound or after a
	/// throw, and 2 once the background music or the game-over bell has played.
	/// </summary>
	public int a = 0;
	public int decisionFestejo;
	public int counterAgarralaBola = 0;
	public bool inHand =true;
	public bool low = false;
	public bool low2 = false;
	public bool medium = false;
	public bool medium2 = false;
	public bool high = false;
	public bool high2 = false;
	bool changeTime = false;
	public Transform Hoop1;
	public Transform Hoop2;
	public bool lookingHoop1;
	public bool lookingHoop2;
	public bool soundCount = false;
	public static int ID_Last10sec = 6;

	void Start ()
	{
		StartCoroutine (pegarBola ());
		hud = GameObject.FindWithTag ("Hud");
		hudScript = hud.GetComponent<HUD> ();
		playerLookY = gameObject.GetComponent <MouseLook> ();

		Hoop1 = GameObject.FindWithTag ("Aro1").transform;
		Hoop2 = GameObject.FindWithTag ("Aro2").transform;

		hands.GetComponent <Animation> ().Play ("HandIddle");
		power = 0;
		a = 0;
		//Creating audio channels that sound effects are going to use
		_channels = new List<AudioSource> ();
		// PlaySound addresses channels 0 to 5 by fixed index, so channelCount must be at least 6.
		for (int i = 0; i < channelCount; i++) {
			_channels.Add (Camera.main.gameObject.AddComponent<AudioSource> ());
		}
	}


	void Update ()
	{
		if (hudScript.showTimerToStart == false) {
			if (a == 0) {
				
			
				PlaySound (1, 0.2f);
				a = 1;
			}
		}

			if (hudScript.gameOver == false) {
			playerLookY.enabled = true;
				
					} else {
							playerLookY.enabled = false;
					// The bell plays only if a is 1 when the game ends; a then moves to 2, so the
					// bell does not repeat.
					if (a == 1) {
						
						PlaySound (ID_Bell, 1f);
						a = a + 1;
						
					}
			}

			if (inHand == false) {
					handsG.SetActiveRecursively (false);
			}
			if (inHand == true) {
			soundCount = true;
			if (soundCount) {
				if (a == 1) {
					PlaySound (ID_BackgroundMusic, 1f);
						a = 2;
				}
			}
			handsG.SetActiveRecursively (true);
			hands.GetComponent<Animation>().CrossFade("HandIddle");

			// Charging: power rises by frame time and is clamped to 1. The bands low through high2
			// mark its range, and power 0 clears them all.
			if (Input.GetMouseButton (0)) {

							soundCount = false;
				StopSound(ID_BackgroundMusic);
				hands.GetComponent <Animation> ().Play ("Pre2");
				power += Time.deltaTime;

				if (power > 0 && power < 0.12) {
						low = true;
				}

				if (power >= 0.12 && power < 0.25) {
						low = false;
						low2 = true;
				}

				if (power >= 0.25 && power < 0.5) {
						low2 = false;
						medium = true;
				}

				if (power >= 0.5 && power < 0.75) {
						medium = false;
						medium2 = true;
				}

				if (power >= 0.75 && power < 0.9) {
						medium2 = false;
						high = true;
				}

				if (power >= 0.9) {
						high = false;
						high2 = true;
				}

				if (power >= 1) {
						power = 1;
				}

					

					
			} else {
					hands.GetComponent <Animation> ().Play ("HandIddle");
					
			}

			if (power == 0) {
					low = false;
					medium = false;
					high = false;
					low2 = false;
					medium2 = false;
					high2 = false;
			}
			

			if (Input.GetMouseButtonUp (0)) {

					// The ball spawns 2 units ahead of the camera, and full power gives 20 units
					// per second along the facing direction.
					GameObject bolaLancada = Instantiate (ballGo, 
						            Camera.main.transform.position + transform.forward * 2, transform.rotation);
					bolaLancada.GetComponent<Rigidbody> ().velocity = transform.forward * power * 20f;
					power = 0;
					inHand = false;
					// inHand returns after 0.1 seconds, and a = 1 lets the next frame with the
					// ball in hand restart the background music.
					StartCoroutine (pegarBola ());
					soundCount = false;
					a = 1;

			}

	
			}

			// Takes the dot product of the hoop's world position and the camera forward; above 2,
			// the hoop counts as faced. Hoop2 is checked second, so if both pass, Hoop2 wins.
			if (Vector3.Dot (Hoop1.transform.position, Camera.main.transform.forward) > 2) {

					lookingHoop2 = false;
					lookingHoop1 = true;
					if (lookingHoop1) {

							// The distance is divided by 2.35 before HUD floors it for display.
							distanceHoop1 = (Vector3.Distance (Hoop1.transform.position, transform.position))/2.35f;
						
					}

			}
					
					
			if (Vector3.Dot (Hoop2.transform.position, Camera.main.transform.forward) > 2) {

							lookingHoop2 = true;
							
							lookingHoop1 = false;
						
				
							if (lookingHoop2) {
						
						
									distanceHoop2 = (Vector3.Distance (Hoop2.transform.position, transform.position))/2.35f;
									
							}
						

			}
		

	}

	public void PlaySound (int id, float volumen)
	{
					
					if (hudScript.showTimerToStart == true) {
							if (id == ID_Last5secToStart) {
									_channels [0].clip = clips [id];
									_channels [0].Play ();
									_channels [0].volume = volumen;
								
							}
					}
		if (id == ID_BackgroundMusic) {
			_channels [1].clip = clips [id];
			_channels [1].Play ();
			this._channels [1].loop = true;
			_channels [1].volume = volumen;
		}
		if (id == ID_Yeah) {
			_channels [2].clip = clips [id];
			_channels [2].Play ();
			_channels [2].volume = volumen;
		}
		
		if(id == ID_Last10sec)
		{
			_channels[5].clip = clips[id];
			_channels[5].Play();
			_channels[5].volume = volumen;
		}

		if (id == ID_Bell) {
			_channels [3].clip = clips [id];
			_channels [3].Play ();
			_channels [3].volume = volumen;
		}
		if (id == ID_Cheer) {
			
			// Random.Range with ints excludes 4, so only the values 2 and 3 play the cheer, which
			// is half of all calls.
			decisionFestejo = Random.Range (0, 4);
			if (decisionFestejo >= 2) {
					_channels [4].clip = clips [id];
					_channels [4].Play ();
					_channels [4].volume = volumen;
			}

		}
	}

	public void StopSound (int id)
	{
		// Stops channel 1, where the background music loops.
		_channels [1].Stop ();
	}

	IEnumerator pegarBola ()
	{
		yield return new WaitForSeconds (0.1f);
		
		inHand = true;
		
	}
}
