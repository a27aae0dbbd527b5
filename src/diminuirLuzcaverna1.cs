/*
 * Dims or restores global ambient and reflection intensity when the player enters this trigger,
 * changing them by 0.01 on each of at most 51 timed steps per run. Above 0.9 it lowers ambient
 * toward a 0.51 floor. Below 0.6 it raises it, and stops adding once it reaches 1.5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class diminuirLuzcaverna1 : MonoBehaviour
{
    bool entrou = false;


    private void Start()
    {
       

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            print("é p diminuir");

           
            print(RenderSettings.ambientIntensity.ToString());
            // At values from 0.6 to 0.9 neither fade starts, so a second entry right after dimming
            // from 1.0 does nothing.
            if (RenderSettings.ambientIntensity>0.9f)
            {
                StartCoroutine(reduzirLuz());
            
            }

            
            if(RenderSettings.ambientIntensity<0.6f)
            {

                StartCoroutine(aumentarLuz());
            }
        }
    }


    IEnumerator reduzirLuz()
    {
        

            print("reduzir");
            // i runs from 50 down to 0, which is 51 iterations of 0.01 s. From 1.0, ambient stops
            // changing near 0.5 after about 49 steps, and the remaining iterations only wait.
            for (int i = 50; i >= 0; i--)
            {
                print("reduzindo");
                yield return new WaitForSeconds(0.01f);

                if (RenderSettings.ambientIntensity > 0.51f)
                {
                    RenderSettings.ambientIntensity = RenderSettings.ambientIntensity - 0.01f;
                    RenderSettings.reflectionIntensity = RenderSettings.reflectionIntensity - 0.01f;
                }

            }

           

        }


    IEnumerator aumentarLuz()
    {

        
            for (int i = 50; i >= 0; i--)
            {

                yield return new WaitForSeconds(0.01f);
                // Each step adds only while below 1.5, so one run raises ambient by at most 0.51.
                // For example, from 0.5 it ends near 1.01.
                if (RenderSettings.ambientIntensity < 1.5f)
                {
                    RenderSettings.ambientIntensity = RenderSettings.ambientIntensity + 0.01f;
                    RenderSettings.reflectionIntensity = RenderSettings.reflectionIntensity + 0.01f;
                }
            }

         
        

        
    }



}
