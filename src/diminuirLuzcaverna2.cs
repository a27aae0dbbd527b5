/*
 * On player entry, fades global ambient and reflection intensity down when above 0.49 and then
 * disables the lights on the two assigned objects. When below 0.1, it re-enables those lights and
 * fades back up. Each fade is a fixed 51-iteration loop at 0.01 s per step, changing the values by
 * 0.01.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class diminuirLuzcaverna2 : MonoBehaviour
{
	public GameObject sol;
	public GameObject lua;

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player")
		{
			print("é p diminuir");
			print(RenderSettings.ambientIntensity.ToString());
			if (RenderSettings.ambientIntensity > 0.49f)
			{
				StartCoroutine(reduzirLuz());

			}
			if (RenderSettings.ambientIntensity < 0.1f)
			{
				StartCoroutine(aumentarLuz());
			}
		}
	}


	IEnumerator reduzirLuz()
	{

		print("reduzir");
		for (int i = 50; i >= 0; i--)
		{
			print("reduzindo");
			yield return new WaitForSeconds(0.01f);

			// From 0.5, about 49 steps bring ambient to roughly 0.01, and later steps leave it
			// unchanged. The lights are disabled only after all 51 iterations.
			if (RenderSettings.ambientIntensity > 0.01f)
			{
				RenderSettings.ambientIntensity = RenderSettings.ambientIntensity - 0.01f;
				RenderSettings.reflectionIntensity = RenderSettings.reflectionIntensity - 0.01f;
			}

		}
		sol.GetComponent<Light>().enabled = false;
		lua.GetComponent<Light>().enabled= false;

	}


	IEnumerator aumentarLuz()
	{
		print("ligar a luz");
		sol.GetComponent<Light>().enabled = true;
		lua.GetComponent<Light>().enabled = true ;
		for (int i = 50; i >= 0; i--)
		{
		
			yield return new WaitForSeconds(0.01f);
			// The rise is capped at 0.49, so from 0 one run stops adding after about 49 steps.
			if (RenderSettings.ambientIntensity < 0.49f)
			{
				RenderSettings.ambientIntensity = RenderSettings.ambientIntensity + 0.01f;
				RenderSettings.reflectionIntensity = RenderSettings.reflectionIntensity + 0.01f;
			}
		}
	}
	

	


}
