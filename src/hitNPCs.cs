/*
 * Damages and replaces tagged targets touched by this trigger. A collider whose tag is in hitTags
 * gets a TakeDamage message and blood spawns at ponta. The victim is then destroyed and replaced
 * by its deadPrefab, taken from NPCBehaviour or else NPCBehaviourCoringa, and a random hit clip
 * plays. A collider tagged propsLife loses one energy point and is destroyed once lifeProps
 * reports it depleted.
 */
using UnityEngine;
using System.Collections;
using System;

public class hitNPCs : MonoBehaviour {
	public string[] hitTags;
	public bool hasHit = false;
	public GameObject sangue,ponta;
	public Transform currentVictim;
	public AudioClip[] hitSounds;
	AudioSource audioSource;
	/// <summary>
	/// Cast to int when the Damage is built, so 25.5 would send 25.
	/// </summary>
	public float damage = 25.0f;

	void OnTriggerEnter(Collider col){
		if (Array.Exists (hitTags, element => element == col.transform.tag)) {
			currentVictim = col.transform;
			hasHit = true;
			Damage d = new Damage ((int)damage, true, true, transform, 0, new Vector3(), string.Empty);
			// DontRequireReceiver means a victim without a TakeDamage method raises no error.
			currentVictim.SendMessage ("TakeDamage", d, SendMessageOptions.DontRequireReceiver);
			Instantiate (sangue,ponta.transform.position,ponta.transform.rotation);
			if (currentVictim.GetComponent<NPCBehaviour> ()) {
				if (currentVictim.GetComponent<NPCBehaviour> ().isJusticeiro == true) {
					currentVictim.GetComponent<NPCBehaviour> ().Die ();
				}
				GameObject killed=null;
				Transform parent = currentVictim.transform.parent.parent;
				// If the victim's parent has no parent of its own, parent is null and Find throws;
				// the catch then spawns the dead prefab with no parent.
				try{
					Transform insParent = parent.Find ("Objetos");
				killed = Instantiate (currentVictim.GetComponent<NPCBehaviour> ().deadPrefab, currentVictim.transform.position, currentVictim.transform.rotation,insParent);
				}
				catch(Exception){
					killed = Instantiate (currentVictim.GetComponent<NPCBehaviour> ().deadPrefab, currentVictim.transform.position, currentVictim.transform.rotation);
				}
				// The dead prefab must carry an AudioSource, which starts playing at once.
				killed.GetComponent<AudioSource> ().Play ();
				Destroy (currentVictim.gameObject);
			} else if (!currentVictim.GetComponent<NPCBehaviour> ()) {
				GameObject killed=null;
				Transform parent = currentVictim.transform.parent.parent;
				try{
					Transform insParent = parent.Find ("Objetos");
				killed = Instantiate (currentVictim.GetComponent<NPCBehaviourCoringa> ().deadPrefab, currentVictim.transform.position, currentVictim.transform.rotation,insParent);
				}
				catch(Exception){
					killed = Instantiate (currentVictim.GetComponent<NPCBehaviourCoringa> ().deadPrefab, currentVictim.transform.position, currentVictim.transform.rotation);
				}
				killed.GetComponent<AudioSource> ().Play ();
				Destroy (currentVictim.gameObject);
			}
			PlayRandomHitSound ();
		}

		// Runs separately from the hitTags check, so a collider matching both runs both blocks.
		if(col.CompareTag("propsLife")){
			col.GetComponent<lifeProps> ().tirarEnergia (1);
			if(col.GetComponent<lifeProps> ().verificarDestruido()){
				Destroy (col.gameObject);
			}
		}
	}

	void PlayVictimSound(){
	}

	void PlayRandomHitSound() {
		// The AudioSource is fetched once and set fully 3D; the integer Random.Range excludes its
		// upper bound, so three clips give indexes 0 to 2.
		if (hitSounds.Length > 0) {
			if (!audioSource) {
				audioSource = GetComponent<AudioSource>();
				audioSource.spatialBlend = 1.0f;
			}
			audioSource.PlayOneShot (hitSounds [UnityEngine.Random.Range (0, hitSounds.Length)]);
		}
	}

	void HitCooldown () {
		hasHit = false;
	}
	IEnumerator tempoSubstituirRagdoll(){
		yield return new WaitForSeconds (4);
		if (currentVictim.GetComponent<NPCBehaviour> ()) {
		Instantiate(currentVictim.GetComponent<NPCBehaviour> ().deadPrefab,currentVictim.transform.position,currentVictim.transform.rotation);
		Destroy(currentVictim.gameObject);
		}
		else{
			Instantiate(currentVictim.GetComponent<NPCBehaviourCoringa> ().deadPrefab,currentVictim.transform.position,currentVictim.transform.rotation);
			Destroy(currentVictim.gameObject);
		}
	}
}
