/*
 * Trigger on the ball that handles pickup and scoring. A layer 10 collider puts the ball back into
 * Shoot's hand. Hoop triggers award 2 or 3 points, depending on the Limitation zone, and add one
 * ball to the combo count.
 */
using UnityEngine;

public class PickUpBall : MonoBehaviour {

	public GameObject player;
	public Shoot lanzaScript;
	public GameObject hud;
	public HUD hudScript;
	public GameObject Bola;



	void Start ()
	{
		

		hudScript = hud.GetComponent<HUD> ();
	}
	
	void Update ()
	{
		if (hudScript.GameStarted) {
			player = GameObject.FindWithTag ("Player");
		
		
			lanzaScript = Camera.main.GetComponent<Shoot> ();
		}

		
	}

	void OnTriggerEnter (Collider c)
	{
		if (c.GetComponent<Collider>().gameObject.layer == 10)
		{
			if (lanzaScript.inHand == false)
			{
				Destroy (Bola.gameObject);
				lanzaScript.inHand = true;
			}
		}
		if (c.CompareTag ("Aro1") || c.CompareTag ("Aro2"))
		{
			if (FindObjectOfType<Limitation> ().doble) {
				hudScript.scoreScript.PlusScore (2);
				hudScript.FeedbackDoble ();
			} else {
				hudScript.scoreScript.PlusScore (3);
				hudScript.FeedbackTriple ();
			}
			hudScript.scoreScript.PlusBalls (1);
		}
	}
}
