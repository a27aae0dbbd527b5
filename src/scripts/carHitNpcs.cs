/*
 * Handles trigger hits on a Player or on any collider whose tag is listed in hitTags. It sends
 * TakeDamage to the victim, replaces an NPC with its deadPrefab ragdoll and plays a random hit
 * sound. Setting hasHit and using Invoke gives a three-second cooldown, which HitCooldown ends.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;


//Colisao carro IA


public class carHitNpcs : MonoBehaviour 
{
	public string[] hitTags;
	public float damage = 25f;
	public bool hasHit = false;

	private AudioSource audioSource;
	public Transform currentVictim;
	public AudioClip[] hitSounds;

	void OnTriggerEnter(Collider col)
	{
		// Array.Exists compares tags exactly and is case-sensitive. An empty hitTags array matches
		// nothing, which leaves only the Player check.
		if( Array.Exists(hitTags, item => item == col.transform.tag) || col.CompareTag("Player") && !hasHit )
		{
			currentVictim = col.transform;
			hasHit = true;
			Invoke("HitCooldown",3f);

			// The int cast truncates the float damage, so 25.9 becomes 25.
			Damage d = new Damage((int)damage, true, true, transform, 0, new Vector3(), string.Empty);
			// With DontRequireReceiver, a victim that has no TakeDamage method is skipped without
			// an error.
			currentVictim.SendMessage("TakeDamage",d , SendMessageOptions.DontRequireReceiver);
			Invoke("PlayVictimSound",1f);

			if( currentVictim.tag == "Player" )
			{
			}
			else if( currentVictim.GetComponent<NPCBehaviour>() )
			{
				if( currentVictim.GetComponent<NPCBehaviour>().isJusticeiro)
				{
					currentVictim.GetComponent<NPCBehaviour>().Die();
				}

				GameObject ragdoll = null;
				// The ragdoll is placed under the Objetos child of the victim's grandparent. If
				// pai is null, Find throws, and the catch spawns the ragdoll at the scene root
				// instead.
				Transform pai = currentVictim.transform.parent.parent;
				try{
					Transform objetos = pai.Find("Objetos");
					ragdoll = Instantiate(currentVictim.GetComponent<NPCBehaviour>().deadPrefab, currentVictim.transform.position, currentVictim.transform.rotation, objetos) as GameObject;

				}catch(Exception){
					ragdoll = Instantiate(currentVictim.GetComponent<NPCBehaviour>().deadPrefab, currentVictim.transform.position, currentVictim.transform.rotation) as GameObject;

				}
				ragdoll.GetComponent<AudioSource>().Play();
				Destroy(currentVictim.gameObject);
			}else{
				GameObject ragdoll = null;
				Transform pai = currentVictim.transform.parent.parent;
				try{
					Transform objetos = pai.Find("Objetos");
					ragdoll = Instantiate(currentVictim.GetComponent<NPCBehaviourCoringa>().deadPrefab, currentVictim.transform.position, currentVictim.transform.rotation, objetos) as GameObject;

				}catch(Exception){
					ragdoll = Instantiate(currentVictim.GetComponent<NPCBehaviourCoringa>().deadPrefab, currentVictim.transform.position, currentVictim.transform.rotation) as GameObject;

				}
				ragdoll.GetComponent<AudioSource>().Play();
				Destroy(currentVictim.gameObject);
			}
			PlayRandomHitSound();
		}
	}

	void PlayVictimSound()
	{
		
	}

	void PlayRandomHitSound()
	{
		if( hitSounds.Length > 0 )
		{
			if( ! audioSource ) 
			{
				audioSource = GetComponent<AudioSource>();
				// The AudioSource is fetched once and set to fully 3D, so the hit sound comes from
				// this object's position.
				audioSource.spatialBlend = 1f;
			}
			
			// With int bounds, Random.Range excludes the upper value, so three clips give an index
			// of 0, 1 or 2.
			audioSource.PlayOneShot( hitSounds[ UnityEngine.Random.Range(0, hitSounds.Length) ] );	
		}
	}

	void HitCooldown()
	{
		hasHit = false;
	}
	private IEnumerator tempoSubstituirRagdoll(){
		yield return new WaitForSeconds(4);
		if( currentVictim.GetComponent<NPCBehaviour>() ){
			Instantiate(currentVictim.GetComponent<NPCBehaviour>().deadPrefab, currentVictim.transform.position, currentVictim.transform.rotation);
			Destroy(currentVictim.gameObject);

		}else{
			Instantiate(currentVictim.GetComponent<NPCBehaviourCoringa>().deadPrefab, currentVictim.transform.position, currentVictim.transform.rotation);
			Destroy(currentVictim.gameObject);
		}
	}
	
}
