/*
 * The enemy's weapon hit handler. While AttackRoutine has the trigger on, a player-tagged contact
 * plays impact and scream sounds, spawns an effect at pontaBastao and sends damage, at most once
 * per second. An enemy-tagged contact is untagged and ragdolled instead.
 */
using UnityEngine;
using System.Collections;
using Invector.CharacterController;

public class MeleeweaponInimigo : MonoBehaviour
{
    public string hitTag = "Player";
    public string hitTagEnemy = "Enemy";
    
    public float damage;
    public bool hasHit = false;
    public AudioClip[] hitSounds;
    public Collider triggerHit;

	public AudioClip somPancada;
	public AudioClip somJohnGritando;

	public GameObject pontaBastao;
	public GameObject efeitoPancada;

    // Use this for initialization
    void Start()
    {
       
    }


    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == hitTag)
        {
            if (!hasHit)
            {
				GetComponent<AudioSource>().PlayOneShot(somPancada);
				// Both clips are one-shots on the same AudioSource, so they play over each other.
				GetComponent<AudioSource>().PlayOneShot(somJohnGritando);

			Instantiate(efeitoPancada, pontaBastao.transform.position, pontaBastao.transform.rotation);
			
                hasHit = true;
                Damage _damage = new Damage((int)damage, true, false, this.transform, 2, default(Vector3), string.Empty);
                col.transform.SendMessage("TakeDamage", _damage, SendMessageOptions.DontRequireReceiver);
                col.SendMessage("GotHit", damage, SendMessageOptions.DontRequireReceiver);
                // hasHit stays true until HitCooldown runs one second later, so further player
                // contacts in that time do nothing.
                this.Invoke("HitCooldown", 1f);
            }
        }
        if (col.gameObject.tag == hitTagEnemy)
        {
            if (!hasHit)
            {
                col.gameObject.tag = "Untagged";
                PlayRandomHitSound();
                col.GetComponentInParent<vRagdoll>().ActivateRagdoll();
                
            }
        }
    }

    void PlayRandomHitSound()
    {
        if (hitSounds.Length > 0)
        {
            GetComponent<AudioSource>().PlayOneShot(hitSounds[Random.Range(0, hitSounds.Length)]);
        }
    }

    void HitCooldown()
    {
        hasHit = false;
    }

    public void Attack()
    {
        StartCoroutine(AttackRoutine());
    }
    
    IEnumerator AttackRoutine()
    {
        // The timings here are fixed: the trigger is live from 0.05 to 1.05 seconds after Attack,
        // and triggerHit must be assigned in the inspector.
        yield return new WaitForSeconds(0.05f);
        triggerHit.enabled = true;
        yield return new WaitForSeconds(1f);
        triggerHit.enabled = false;       
    }
}
