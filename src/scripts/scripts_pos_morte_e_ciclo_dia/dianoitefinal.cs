/*
 * Drives a day-night cycle by rotating this object's Light and switching skyboxes, camera fog and
 * a moon object. Start sets the cloudy skybox and the "noite" preference to "dia", then calls
 * controlarOTempo every tempoAtualizar seconds. On its 14th call, that method starts dimming the
 * light after 30 s and rotating the sun in 0.1° steps. After the rotation, voltarDia waits 240 s,
 * snaps to a fixed rotation, brightens the light and rotates through dawn; acenderLuzes then
 * resets horas to 0 so the count starts over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class dianoitefinal : MonoBehaviour
{
	private float minutesDayOriginal;
	private float timer;
	private float percentageDay;
	private float turnSpeed;
	public float tempoAtualizar;
	private Light luz;
	public GameObject lua;
	public Material meuSkyNuvens;
	public Material meuSkyProcedural;
	public Material meuSkyNoite;
	public StylisticFog fogCameraPrincipal;
	private int horas;
	public float minutesDay = 1f;
	void Start()
	{
		print(gameObject.transform.rotation);
	

      
		RenderSettings.skybox = meuSkyNuvens;
        PlayerPrefs.SetString("noite", "dia");
		minutesDayOriginal = minutesDay;
		luz = this.GetComponent<Light>();
		timer = 0;
        // The first call comes after tempoAtualizar seconds and then one every tempoAtualizar
        // seconds, so night begins 14 × tempoAtualizar seconds after Start.
        InvokeRepeating("controlarOTempo", tempoAtualizar, tempoAtualizar);
    }

	private void controlarOTempo()
    {
		horas=horas+1;

		// horas equals 14 only once per cycle, because it keeps climbing until acenderLuzes sets
		// it back to 0.
		if (horas == 14)
        {
			
			StartCoroutine(apagarLuzes());
			StartCoroutine(rotacionarSol());
		}


	}

	void atualizar()
	{

        
            checkTime();
            UpdateLights();

            //*360 means the full 360 degree turn of the sun, not exactly equal to one full day or night
            turnSpeed = 360 / (minutesDay * 60) * Time.deltaTime;
            // With minutesDay at 1 the rate is 360 / 60 = 6 degrees per second, scaled by frame
            // time.
            transform.RotateAround(transform.position, transform.right, turnSpeed);
		
	}

	//Function called to update lighting in the scene
	//checks to see if what range of sunset/sunrise/day/night we're in and updates the lights accordingly
	void UpdateLights()
	{
		if (isNight() == true)
		{
			if (luz.intensity > 0.0f)
			{
				// Each call changes intensity by 0.2 and also sets the night skybox, fog and moon,
				// until intensity is no longer above 0.
				luz.intensity -= 0.2f;
				PlayerPrefs.SetString("noite", "noite");
				
				lua.SetActive(true);
				fogCameraPrincipal.enabled = false;
				RenderSettings.skybox = meuSkyNoite;
			}
		}
		else if (luz.intensity < 1.5f)
		{
			//Update lighting to not be at night mode if we're at day
			luz.intensity += 0.2f;
			PlayerPrefs.SetString("noite", "dia");
		
				lua.SetActive(false);
		
			fogCameraPrincipal.enabled = true;
			RenderSettings.skybox = meuSkyProcedural;

        }
	}

	bool isNight()
	{
		bool retorno = false;
		
		// rotation.x is the quaternion's x component, not an Euler angle. Once it goes below -0.6,
		// the rotation is snapped to a fixed quaternion and a dimming run is started.
		if (gameObject.transform.rotation.x<-0.6f)
		{
			gameObject.transform.rotation=new Quaternion(-0.4f,0.6f,-0.4f,-0.6f);
			print(gameObject.transform.rotation);
			StartCoroutine(apagarLuzes());
			
			retorno = true;
		}
		
		
		return retorno;
	}

	//Check to see if the day has ended and reset the timer
	void checkTime()
	{
		timer += Time.deltaTime;
		// percentageDay is the elapsed fraction of the current day; for example, 30 s into a
		// 1-minute day gives 0.5.
		percentageDay = (timer / (minutesDay*60));
		if (timer > (minutesDay*60)) //day is over, reset the timer
		{
			timer = 0;
		}
	}


	
	IEnumerator apagarLuzes()
    {
		yield return new WaitForSeconds(30f);
		// At 0.0013 per 0.1 s, an intensity of 1.5 reaches zero after about 1154 steps, roughly
		// 115 s following the 30 s delay.
		while (luz.intensity>0)
		{
			yield return new WaitForSeconds(0.1f);
			luz.intensity = luz.intensity - 0.0013f;
			
        }


	}

	IEnumerator acenderLuzes()
	{
		RenderSettings.skybox = meuSkyProcedural;
		yield return new WaitForSeconds(30f);
		while (luz.intensity < 1.5f)
		{
			yield return new WaitForSeconds(0.1f);
			luz.intensity = luz.intensity + 0.0013f;
			// The 0.6–0.61 band spans about eight 0.0013 steps, so the fog, "dia" preference and
			// moon changes repeat on those steps.
			if (luz.intensity>0.6f && luz.intensity < 0.61f)
            {
				fogCameraPrincipal.enabled = true;
				PlayerPrefs.SetString("noite", "dia");
				lua.SetActive(false);
			}

		}
		horas = 0;


	}

	IEnumerator rotacionarSol()
	{
		// 2000 steps of 0.1° every 0.1 s turn the sun 200° over about 200 s. The skybox switches
		// to procedural at step 900, fog turns off at 1250, and the night sky and "noite" are set
		// at 1400.
		for (int i = 0; i < 2000; i++)
        {
			yield return new WaitForSeconds(0.1f);
			this.transform.RotateAround(this.transform.position, this.transform.right,  0.1f);
			if(i==900)
            {
				RenderSettings.skybox = meuSkyProcedural;
			}
			if (i == 1250)
			{
				lua.SetActive(true);
				fogCameraPrincipal.enabled = false;
			}
			if (i == 1400)
			{
				lua.SetActive(true);
				RenderSettings.skybox = meuSkyNoite;
				PlayerPrefs.SetString("noite", "noite");
				


			}
		}
		StartCoroutine(voltarDia());


	}
	IEnumerator voltarDia()
	{
		yield return new WaitForSeconds(240f);
		gameObject.transform.rotation=new Quaternion(0.2f,0.7f,0.2f,-0.7f);
		// Both coroutines run in parallel; the light starts brightening 30 s after this rotation
		// reset while the dawn rotation is already under way.
		StartCoroutine(acenderLuzes());
		StartCoroutine(rotacionarSolAmanhecer());

	}
	IEnumerator rotacionarSolAmanhecer()
	{
		// 910 steps of 0.1° turn 91° in about 91 s, after which the rotation is snapped to a fixed
		// quaternion and the cloudy skybox restored.
		for (int i = 0; i < 910; i++)
		{
			print(i);
			yield return new WaitForSeconds(0.1f);
			this.transform.RotateAround(this.transform.position, this.transform.right, 0.1f);
			
			
		}

		gameObject.transform.rotation=new Quaternion(-0.4f,0.6f,-0.4f,-0.6f);
		RenderSettings.skybox = meuSkyNuvens;


	}

}
