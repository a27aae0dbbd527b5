/*
 * NPC death and feedback helper: it plays random hit sounds and chooses a death scene prefab by
 * whether the agent can move. In Die it clears its respawn slot's vivo flag and counts the death
 * on its sector manager; for justiceiro NPCs it also notifies gerJusticeiros. The InitSkillPoints
 * coroutine can fill skillsProvided and skillsPoints with up to two distinct random skills, and
 * OnDestroy removes the HabilidadesInfo object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;
using System;

public class NPCBehaviour : MonoBehaviour
{
    [HideInInspector]
    public NPCRespawn spawn;
    public SetoresManager setoresManager;
    public GameObject deadPrefab;
    public GameObject[] deathScenesPrefabMoving;
    public GameObject[] deathScenesPrefabStanding;
    public AudioClip[] screams;
    private Animator controller;
    public string[] skillsProvided;
    public float[] skillsPoints;
    public GameObject HabilidadesInfo;

    [Tooltip("Sons para quando o personagem é atingido")]
    public AudioClip[] hitSounds;
    public bool isJusticeiro;
    public gerenciadorJusticeiros gerJusticeiros;
    public float energyProvided = 20;
    public string hideOutTag = "Esconderijo";

    void Start()
    {
        controller = GetComponent<Animator>();
    }

    public void PlayRandomHitSound()
    {
        if (hitSounds.Length > 0)
        {
            GetComponent<AudioSource>().PlayOneShot(hitSounds[UnityEngine.Random.Range(0, hitSounds.Length)]);
        }
    }

    IEnumerator InitSkillPoints()
    {
        // Range(0, 3) gives 0, 1 or 2 skills; with 0, the arrays set in the Inspector are kept.
        int skillsCount = UnityEngine.Random.Range(0, 3);

        if (skillsCount > 0)
        {
            GerenciadorDeHabilidades playerSkills = Invector.vGameController.instance.currentPlayer.GetComponent<GerenciadorDeHabilidades>();
            skillsProvided = new string[skillsCount];
            skillsPoints = new float[skillsCount];

            for (int i = 0; i < skillsCount; i++)
            {
                // Each new pick is checked against the slots filled so far, so no skill repeats
                // within one NPC.
                skillsProvided[i] = GetRandomSkill(skillsProvided);
                skillsPoints[i] = GetRandomPoints();
            }
        }

        yield return null;
    }

    private string GetRandomSkill(string[] alreadyTaken)
    {
        int skillIndex = -1;

        do
        {
            skillIndex = UnityEngine.Random.Range(0, GerenciadorDeHabilidades.SKILLS.Length);
            if (Array.FindIndex(alreadyTaken, (string valor) =>
            {
                return valor == GerenciadorDeHabilidades.SKILLS[skillIndex];
            }) >= 0)
            {
                skillIndex = -1;
            }
        } while (skillIndex < 0);
        return GerenciadorDeHabilidades.SKILLS[skillIndex];
    }

    public GameObject GetRandomDeathScene()
    {
        bool isMoving = GetComponent<NavMeshAgent>().speed > 0;
        GameObject[] options = isMoving ? deathScenesPrefabMoving : deathScenesPrefabStanding;
        // The chosen array must hold at least one prefab.
        int index = UnityEngine.Random.Range(0, options.Length);

        return options[index];
    }

    private float GetRandomPoints()
    {
        // Each skill is worth 1 to 3 points, because the int maximum is exclusive.
        return UnityEngine.Random.Range(1, 4);
    }

    private AudioClip GetRandomScream()
    {
        int index = UnityEngine.Random.Range(0, screams.Length);
        return screams[index];
    }

    public void Die()
    {
        // These null checks let an NPC placed without a respawn slot or sector manager still run
        // Die.
        if (spawn != null)
        {
            spawn.vivo = false;
        }
        if (setoresManager != null)
        {
            setoresManager.RegistrarMorte();
        }
        // gerJusticeiros is not null-checked, so it must be assigned whenever isJusticeiro is set.
        if (isJusticeiro)
        {
            
            gerJusticeiros.contarMortos();
        }
    }


    private void OnDestroy()
    {
        if (HabilidadesInfo)
        {
            Destroy(HabilidadesInfo);
        }
    }
}
