/*
 * Fades the scene's global ambient and reflection intensity when the player enters this trigger.
 * From near full it steps down to near zero, then turns off the lights on the two assigned
 * objects; from near zero it turns those lights back on and steps up to 1. An entry between the
 * two thresholds does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class diminuirLuzCripta : MonoBehaviour
{
    public GameObject sol;
    public GameObject lua;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            print(RenderSettings.ambientIntensity.ToString());
            // Only one branch can fire, because ambient cannot be both above 0.98 and below 0.01.
            // reduzirLuz yields before changing anything, so the second check still sees the
            // original value.
            if (RenderSettings.ambientIntensity>0.98f)
            {
                StartCoroutine(reduzirLuz());

            }
			if (RenderSettings.ambientIntensity < 0.01f)
			{
                StartCoroutine(aumentarLuz());
            }
        }
    }


    IEnumerator reduzirLuz()
    {
        yield return new WaitForSeconds(0.01f);
        while (RenderSettings.ambientIntensity > 0.01f)
        {
            yield return new WaitForSeconds(0.01f);

            // The value drops 0.01 every 0.01 s, so from 1.0 it takes roughly 100 steps.
            // Reflection drops by the same amount each step, so it ends about as far below its
            // start as ambient does.
            RenderSettings.ambientIntensity = RenderSettings.ambientIntensity - 0.01f;
            RenderSettings.reflectionIntensity = RenderSettings.reflectionIntensity - 0.01f;

        }
        sol.GetComponent<Light>().enabled = false;
        lua.GetComponent<Light>().enabled = false;
    }
	IEnumerator aumentarLuz()
	{
        sol.GetComponent<Light>().enabled = true;
        lua.GetComponent<Light>().enabled = true; ;
        // Runs until ambient reaches at least 1, and reflection rises in step with it.
        while (RenderSettings.ambientIntensity < 1f)
		{
			yield return new WaitForSeconds(0.01f);

			RenderSettings.ambientIntensity = RenderSettings.ambientIntensity + 0.01f;
			RenderSettings.reflectionIntensity = RenderSettings.reflectionIntensity + 0.01f;

		}
	}
	




}
