/*
 * Trigger zone for two-point range: while a layer 10 collider stays inside, doble is true and
 * triple is false, and leaving the zone sets them back.
 */
using UnityEngine;

public class Limitation : MonoBehaviour {

	public bool doble;
	public bool triple;
	
	void Start ()
	{
		triple = true;
	}
	
	void Update ()
	{
	}
	void OnTriggerStay (Collider c)
	{
		if (c.GetComponent<Collider>().gameObject.layer == 10)
		{

			doble = true;
			triple = false;
		}
	}
	void OnTriggerExit (Collider d)
	{
		if (d.GetComponent<Collider>().gameObject.layer == 10)
		{
			doble = false;
			triple = true;
		}
	}
}
