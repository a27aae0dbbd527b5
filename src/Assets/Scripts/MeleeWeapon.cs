/*
 * Handles whatever this weapon's trigger collider touches while Attack has the trigger enabled.
 * Player-tagged colliders take Invector damage at most once per second. Enemy-tagged colliders are
 * untagged, ragdolled and killed. Destructible tags are replaced or damaged, add points to the
 * "score" kept in PlayerPrefs, and refresh the score text. repetirDestruicao allows only one
 * destructible per short window, and every contact ends with a score achievement check.
 */
using UnityEngine;
using System.Collections;
using Invector.CharacterController;
using UnityEngine.UI;

public class MeleeWeapon : MonoBehaviour
{
    public string hitTag = "Player";
    public string hitTagEnemy = "Enemy";

    public float WaitTurnTriggerOn = 0.2f;
    public float WaitTurnTriggerOff = 0.5f;
    public float damage;
    public bool hasHit = false;
    public AudioClip[] hitSounds;
    public Collider triggerHit;

    public GameObject caixaDestruida;
    public GameObject caixaPontosDestruida;
    public GameObject barrilDestruido;
    public GameObject cercaDestruido;
    public GameObject cercaDarkDestruido;
    public GameObject arvoreDestruida;
    public GameObject particulas;

    public AudioClip hitSound;
    public AudioSource audioSource;

    public Text score;

    /// <summary>
    /// A gate shared by every destructible branch: the first branch that runs clears it, and
    /// tempoRepetir sets it again.
    /// </summary>
    bool repetirDestruicao = true;
	public animacaoObjetosColetados objetosAnimacao;

    // Use this for initialization
    void Start()
    {
        // PlayerPrefs returns 0 for a missing key, and the "000000" format pads to six digits, so
        // a score of 42 shows as 000042.
        score.text = PlayerPrefs.GetInt("score").ToString("000000");
        // The trigger starts disabled and is only enabled during AttackRoutine's window.
        if (triggerHit)
            triggerHit.enabled = false;

        if (audioSource)
            audioSource.spatialBlend = 1.0f;
    }


    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == hitTag)
        {
            if (!hasHit)
            {
                // hasHit, together with the one-second HitCooldown, limits player damage to one
                // hit per second even when several of the player's colliders enter.
                hasHit = true;
                Damage _damage = new Damage((int)damage, true, false, this.transform, 2, default(Vector3), string.Empty);
                // With DontRequireReceiver, objects that have no TakeDamage or GotHit handler are
                // skipped silently. The Damage carries the amount truncated to an int, while
                // GotHit receives the raw float.
                col.transform.SendMessage("TakeDamage", _damage, SendMessageOptions.DontRequireReceiver);
                col.SendMessage("GotHit", damage, SendMessageOptions.DontRequireReceiver);
                this.Invoke("HitCooldown", 1f);
            }
        }
        if (col.gameObject.tag == hitTagEnemy)
        {
            if (!hasHit)
            {
                // Removing the tag stops later contacts with the same enemy from entering this
                // branch again.
                col.gameObject.tag = "Untagged";
                PlayRandomHitSound();
                col.GetComponentInParent<vRagdoll>().ActivateRagdoll();
                col.GetComponentInParent<NPCBehaviour>().Die();
            }
        }

        // Each destructible branch spawns particles at the weapon, adds its points, plays the
        // matching UI effect, spawns the broken version at the target's pose and destroys the
        // target. Crates and barrels give 10 points, and fences give 5.
        if (col.CompareTag("caixa"))
        {
            if (repetirDestruicao)
            {
                Instantiate(particulas, this.gameObject.transform.position, this.gameObject.transform.rotation);
                // The total is read, incremented and written back to PlayerPrefs on each hit, so
                // the Start of any MeleeWeapon shows the same running score.
                PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + 10);
                score.text = PlayerPrefs.GetInt("score").ToString("000000");
                objetosAnimacao.acionarefeitoPt10();
                repetirDestruicao = false;
                Instantiate(caixaDestruida, col.transform.position, col.transform.rotation);
                Destroy(col.gameObject);

            }
        }

        if (col.CompareTag("caixaPontos"))
        {
            if (repetirDestruicao)
            {
                Instantiate(particulas, this.gameObject.transform.position, this.gameObject.transform.rotation);
                PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + 10);
                score.text = PlayerPrefs.GetInt("score").ToString("000000");
                objetosAnimacao.acionarefeitoPt10();
                repetirDestruicao = false;
                Instantiate(caixaPontosDestruida, col.transform.position, col.transform.rotation);
                Destroy(col.gameObject);

            }
        }

        if (col.CompareTag("barril"))
        {
            if (repetirDestruicao)
            {
                Instantiate(particulas, this.gameObject.transform.position, this.gameObject.transform.rotation);
                PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + 10);
                score.text = PlayerPrefs.GetInt("score").ToString("000000");
                objetosAnimacao.acionarefeitoPt10();
                repetirDestruicao = false;
                Instantiate(barrilDestruido, col.transform.position, col.transform.rotation);
                Destroy(col.gameObject);
            }
        }

        if (col.CompareTag("cerca"))
        {
            if (repetirDestruicao)
            {
                Instantiate(particulas, this.gameObject.transform.position, this.gameObject.transform.rotation);
                PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + 5);
                score.text = PlayerPrefs.GetInt("score").ToString("000000");
                objetosAnimacao.acionarefeitoPt5();
                repetirDestruicao = false;
                Instantiate(cercaDestruido, col.transform.position, col.transform.rotation);
                Destroy(col.gameObject);
            }
        }
        
        if (col.CompareTag("cerca2"))
        {
            if (repetirDestruicao)
            {
                Instantiate(particulas, this.gameObject.transform.position, this.gameObject.transform.rotation);
                PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + 5);
                score.text = PlayerPrefs.GetInt("score").ToString("000000");
                objetosAnimacao.acionarefeitoPt5();
				repetirDestruicao = false;
																		 
                Instantiate(cercaDarkDestruido, col.transform.position, col.transform.rotation);
                Destroy(col.gameObject);
            }
        }

        // Props ignore the repetirDestruicao gate and give no points; turning off isKinematic
        // hands them to the physics engine.
        if (col.CompareTag("props"))
        {
            Instantiate(particulas, this.gameObject.transform.position, this.gameObject.transform.rotation);            
            col.GetComponent<Rigidbody>().isKinematic = false;
        }
        
        if (col.CompareTag("arvore"))
        {
            if (repetirDestruicao)
            {
                Instantiate(particulas, this.gameObject.transform.position, this.gameObject.transform.rotation);
                repetirDestruicao = false;
                audioSource.PlayOneShot(hitSound);
                // A tree loses one point of lifeProps energy per hit. It scores 30 and is replaced
                // only once verificar returns true; earlier hits only play the sound and
                // particles.
                col.GetComponent<lifeProps>().tirarEnergia(1);
                if (col.GetComponent<lifeProps>().verificar())
                {
                    PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + 30);
                    score.text = PlayerPrefs.GetInt("score").ToString("000000");
                    objetosAnimacao.acionarefeitoPt30();
                    Instantiate(arvoreDestruida, col.transform.position, col.transform.rotation);
                    Destroy(col.gameObject);
                }
            }

        }
		
        // arvorefraca falls in a single hit for 10 points and uses the same broken-tree object.
        if (col.CompareTag("arvorefraca"))
        {
            if (repetirDestruicao)
            {
                Instantiate(particulas, this.gameObject.transform.position, this.gameObject.transform.rotation);
                repetirDestruicao = false;
                audioSource.PlayOneShot(hitSound);
                PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + 10);
                score.text = PlayerPrefs.GetInt("score").ToString("000000");
                objetosAnimacao.acionarefeitoPt10();
                Instantiate(arvoreDestruida, col.transform.position, col.transform.rotation);
                Destroy(col.gameObject);
            }
        }
        if (col.CompareTag("propsLife"))
        {
            if (repetirDestruicao)
            {
                Instantiate(particulas, this.gameObject.transform.position, this.gameObject.transform.rotation);
                repetirDestruicao = false;
                audioSource.PlayOneShot(hitSound);
                col.GetComponent<lifeProps>().tirarEnergia(1);
                // Uses verificarDestruido instead of verificar, and on success destroys the object
                // without spawning a replacement.
                if (col.GetComponent<lifeProps>().verificarDestruido())
                {
                    PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") + 10);
                    score.text = PlayerPrefs.GetInt("score").ToString("000000");
                    objetosAnimacao.acionarefeitoPt10();
                    Destroy(col.gameObject);
                }
            }
        }


        // Runs after every trigger contact whatever its tag, so the gate reopens about 0.005
        // seconds later, and a second destructible touched within that window is skipped.
        StartCoroutine(tempoRepetir());
        verificarScore();

    }

    private IEnumerator tempoRepetir()
    {

        // WaitForSeconds resumes on the first frame after the delay, so in practice this usually
        // lasts one frame.
        yield return new WaitForSeconds(0.005f);
        repetirDestruicao = true;

    }

    void PlayRandomHitSound()
    {
        if (hitSounds.Length > 0)
        {
            // Plays through this object's own AudioSource, not the audioSource field.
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

    /// <summary>
    /// Opens the hit window after WaitTurnTriggerOn seconds and closes it WaitTurnTriggerOff
    /// seconds later. With the defaults of 0.2 and 0.5, the trigger is live from 0.2 to 0.7 seconds
    /// after Attack.
    /// </summary>
    IEnumerator AttackRoutine()
    {
        yield return new WaitForSeconds(WaitTurnTriggerOn);
        if (triggerHit)
            triggerHit.enabled = true;
        yield return new WaitForSeconds(WaitTurnTriggerOff);
        if (triggerHit)
            triggerHit.enabled = false;
    }


    private void verificarScore()
    {

        // Each threshold is checked on its own, so a score of 1200 meets both 500 and 1000. Each
        // achievement is unlocked only while StatsManager does not yet report it as achieved.
        if (PlayerPrefs.GetInt("score") >= 500)
        {
            if (!StatsManager.Instance.GetAchievement(StatsManager.Achievement.ACH_SCORE_500).m_bAchieved)
            {
                StatsManager.Instance.UnlockAchievement(StatsManager.Achievement.ACH_SCORE_500);
            }
        }

        if (PlayerPrefs.GetInt("score") >= 1000)
        {
            if (!StatsManager.Instance.GetAchievement(StatsManager.Achievement.ACH_SCORE_1000).m_bAchieved)
            {
                StatsManager.Instance.UnlockAchievement(StatsManager.Achievement.ACH_SCORE_1000);
            }
        }
        if (PlayerPrefs.GetInt("score") >= 2000)
        {
            if (!StatsManager.Instance.GetAchievement(StatsManager.Achievement.ACH_SCORE_2000).m_bAchieved)
            {
                StatsManager.Instance.UnlockAchievement(StatsManager.Achievement.ACH_SCORE_2000);
            }
        }
    }

}
