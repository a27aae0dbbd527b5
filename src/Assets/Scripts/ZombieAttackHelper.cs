/*
 * Drives the zombie's melee kills and its horse mounting. When one of the HandleAttack variants is
 * called, CheckRange casts one ray per configured yaw angle on the enemy layer. The first NPC it
 * hits becomes the target, and Attack then starts that NPC's death scene and turns its energy into
 * less hunger, more health, full stamina and skill points. The stats counter goes up only when a
 * target was found. Mounting writes the "cavaloPause" PlayerPrefs flag that pickup scripts check
 * before crediting items.
 */
using Invector;
using Invector.CharacterController;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Zombie is basically a Melee NPC that
/// tries to attack other NPCs and Enemies on the level
/// </summary>
public class ZombieAttackHelper : MonoBehaviour
{
    /// <summary>
    /// Chase keeps looping only while attackState is Chasing and a target exists.
    /// </summary>
    public enum AttackState { Peaceful, Chasing, Attacking }
    /// <summary>
    /// Name of the Animator float parameter that Chase sets to 1.
    /// </summary>
    public string attackStateName = "attackState";
    public AttackState attackState;

    //Target must be in any angle
    public float[] anglesToCheck;
    /// <summary>
    /// Ray length in CheckRange; colliders farther than this are not seen.
    /// </summary>
    public float maxDistanceToCheck;
    /// <summary>
    /// A hit strictly closer than this counts as Attacking rather than Chasing.
    /// </summary>
    public float maxDistanceToAttack;

    /// <summary>
    /// Layer name turned into a one-bit mask in CheckRange, so only colliders on this layer can be
    /// hit.
    /// </summary>
    public string enemyLayer;
    public Transform target;
    public float minBiteDistance = 0.5f;

    Animator zombieController;
    private HungerBehaviour hungerBehaviour;

    public GameObject[] attackCameras;
    public AttackManager attackManager;

    private GerenciadorDeHabilidades skillsManager;

    /// <summary>
    /// Supplies Can_Mount, which gates MountHorse.
    /// </summary>
    private Rider3rdPerson horseRider;
    public GameObject horseCamera;

    void Start()
    {
        horseRider = GetComponent<Rider3rdPerson>();
        zombieController = GetComponent<Animator>();
        hungerBehaviour = GetComponent<HungerBehaviour>();
        skillsManager = GetComponent<GerenciadorDeHabilidades>();

        vThirdPersonController IC = vGameController.instance.currentPlayer.GetComponent<vThirdPersonController>();
    }
    
    void Update()
    {
        //Einfaches DrÃ¼cken der Taste ACTION zum Aufsetzen
        if (Input.GetButtonDown("A"))
        {
            // GetButtonDown is true only on the frame the button is pressed, so holding it mounts
            // once.
            MountHorse();
        }        
    }

    /// <summary>
    /// Unity runs OnEnable before Start. UnmountHorse works here because it fetches
    /// InvectorCompatible itself instead of using a field cached in Start.
    /// </summary>
    void OnEnable()
    {
        //Unmount the horse when this component is enabled
        UnmountHorse();
    }

    private void MountHorse()
    {
        if (horseRider.Can_Mount)
        {
            GetComponent<InvectorCompatible>().Mounted = true;
            // acionarDropados ignores pickups while this flag is "true".
            PlayerPrefs.SetString("cavaloPause", "true");
        }
    }

    private void UnmountHorse()
    {
        GetComponent<InvectorCompatible>().Mounted = false;
        PlayerPrefs.SetString("cavaloPause", "false");
    }

    /// <summary>
    /// This method changes the animator controller and keeps the position and rotation of the player
    /// to avoid jumping. Use this intstead of just plain accessing the animatorController attribute.
    /// </summary>
    private void ChangeAnimatorController(RuntimeAnimatorController newController)
    {
        // Position and rotation are saved before the controller swap and written back afterwards,
        // so assigning the new controller does not move the character.
        Vector3 position = transform.position;
        Quaternion rotation = transform.rotation;

        GetComponent<Animator>().runtimeAnimatorController = newController;

        transform.position = position;
        transform.rotation = rotation;
    }

    public AudioClip[] zombieHitSounds;
    public void PlayRandomHitSound()
    {
        // An empty array plays nothing. The int overload of Random.Range excludes its maximum, so
        // the index is always in range.
        if (zombieHitSounds.Length > 0)
        {
            GetComponent<AudioSource>().PlayOneShot(
                    zombieHitSounds[Random.Range(0, zombieHitSounds.Length)]);
        }
    }

    /// <summary>
    /// CheckRange either sets or clears target, so the brain counter is added only when a ray
    /// actually hit something.
    /// </summary>
    public void HandleAttack()
    {
        CheckRange();
        if (target) StatsManager.Instance.AddBrain();
    }
    
    public void HandleAttackPolicial()
    {
        CheckRange();
        if (target) StatsManager.Instance.AddCopsKilled();
    }
    
    public void HandleAttackVaca()
    {
        CheckRange();
        if (target) StatsManager.Instance.AddCowsKilled();
    }

    IEnumerator AttackCamera()
    {
        // Needs at least one entry in attackCameras. The chosen camera stays on for 1.5 s and is
        // then switched off.
        int camera = Random.Range(0, attackCameras.Length);

        attackCameras[camera].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        attackCameras[camera].SetActive(false);
    }

    void CheckRange()
    {
        // Once nextTarget is set, the remaining angles return early, so at most one target is
        // chosen per call.
        Transform nextTarget = null;
        AttackState newAttackState = AttackState.Peaceful;
        System.Array.ForEach(anglesToCheck, angle =>
        {
            if(nextTarget) return;

            RaycastHit hit;
            // Rotates forward around Y by the angle; for example, 90 points to the character's
            // right.
            Vector3 rayDir = Quaternion.Euler(0, angle, 0) * this.transform.forward;
            
            // Rays start 0.5 units above the pivot.
            Vector3 startCastPos = new Vector3(transform.position.x , transform.position.y + 0.5f, transform.position.z);

            // Shifts the layer index into a bit mask; for example, index 8 gives 256.
            int layer = 1 << LayerMask.NameToLayer(enemyLayer);
            Debug.DrawRay(startCastPos, rayDir, Color.red);
            if (Physics.Raycast(startCastPos, rayDir,out hit, maxDistanceToCheck, layer))
            {
                // An NPCBehaviour on the hit object or one of its parents takes priority.
                // Otherwise the hit is treated as an NPCBehaviourCoringa.
                if(hit.transform.GetComponentInParent<NPCBehaviour>())
                {
                    nextTarget = hit.transform.GetComponentInParent<NPCBehaviour>().transform;
                    newAttackState = hit.distance < maxDistanceToAttack ? AttackState.Attacking : AttackState.Chasing;
                }
                else
                {
                    nextTarget = hit.transform.GetComponentInParent<NPCBehaviourCoringa>().transform;
                    newAttackState = hit.distance < maxDistanceToAttack ? AttackState.Attacking : AttackState.Chasing;
                }
            }
        });

        // target is overwritten on every call and becomes null when no ray hit.
        target = nextTarget;

        if (target == null)
        {
            // A miss sets MeleeAttackMiss to true; this method never sets it back to false.
            zombieController.SetBool("MeleeAttackMiss", true);
        }
        else
        {
            Attack(target.gameObject);
        }
    }

    void BePeaceful()
    {
        attackState = AttackState.Peaceful;
        print("Stop chasing " + target);
        StopCoroutine(Chase());
    }

    IEnumerator Chase()
    {        
        zombieController.SetFloat(attackStateName, 1);

        // Re-runs CheckRange every 0.2 s. A miss clears target, which ends the loop.
        while (attackState == AttackState.Chasing && target != null)
        {
            print("Chasing method " + target.name);
            yield return new WaitForSeconds(0.2f);
            CheckRange();
        }
    }
    
    /// <summary>
    /// Checks NPCBehaviour first, in the same order as CheckRange, and otherwise uses
    /// NPCBehaviourCoringa. Both branches start the death scene, reduce hunger, give skill points,
    /// add health and refill stamina.
    /// </summary>
    void Attack(GameObject target)
    {
        if (target.GetComponent<NPCBehaviour>())
        {
            NPCBehaviour npcBehaviour = target.GetComponent<NPCBehaviour>();
            GameObject scene = npcBehaviour.GetRandomDeathScene();
            attackManager.StartAttack(scene, target);
            this.hungerBehaviour.ReduceHunger(npcBehaviour.energyProvided);
            this.skillsManager.DarPontos(npcBehaviour.skillsProvided, npcBehaviour.skillsPoints);

            vThirdPersonController InvectorController = GetComponent<vThirdPersonController>();
            // Health grows by the same energyProvided amount that was taken off hunger.
            InvectorController.currentHealth += npcBehaviour.energyProvided;
            InvectorController.StaminaInstantRecovery();
        }
        else
        {
            NPCBehaviourCoringa npcBehaviour = target.GetComponent<NPCBehaviourCoringa>();
            GameObject scene = npcBehaviour.GetRandomDeathScene();
            attackManager.StartAttack(scene, target);
            this.hungerBehaviour.ReduceHunger(npcBehaviour.energyProvided);
            this.skillsManager.DarPontos(npcBehaviour.skillsProvided, npcBehaviour.skillsPoints);

            vThirdPersonController InvectorController = GetComponent<vThirdPersonController>();
            InvectorController.currentHealth += npcBehaviour.energyProvided;
            InvectorController.StaminaInstantRecovery();
        }
    }    
}
