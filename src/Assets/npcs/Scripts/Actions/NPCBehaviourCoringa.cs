/*
 * NPC helper that handles hit sounds, death scenes and Die like the other NPC behaviours, and on
 * Start also grants one random skill. Start draws numeroRandom from 0 to 8. sortearHabilidades
 * turns that number into a shown skill icon, plus a fixed skill name and point value in slot 0 of
 * skillsProvided and skillsPoints. The InitSkillPoints coroutine can instead fill those arrays
 * with up to four distinct random skills.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;
using System;

public class NPCBehaviourCoringa : MonoBehaviour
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
    public GameObject[] skillsImagens;

    [Tooltip("Sons para quando o personagem é atingido")]
    public AudioClip[] hitSounds;
    private int numeroRandom;
    public float energyProvided = 20;
    public string hideOutTag = "Esconderijo";

    

    void Start()
    {
        // Range(0, 9) yields 0 to 8, one value for each case in sortearHabilidades.
        numeroRandom = UnityEngine.Random.Range(0, 9);
        // This runs before the Animator is cached, since it uses only the serialized arrays.
        sortearHabilidades();
        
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
        // Picks 0 to 4 skills, and GetRandomSkill draws each one without repeats.
        int skillsCount = UnityEngine.Random.Range(0, 5);

        if (skillsCount > 0)
        {
            GerenciadorDeHabilidades playerSkills = Invector.vGameController.instance.currentPlayer.GetComponent<GerenciadorDeHabilidades>();
            skillsProvided = new string[skillsCount];
            skillsPoints = new float[skillsCount];

            for (int i = 0; i < skillsCount; i++)
            {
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
            // The lambda reads the captured skillIndex and compares each taken slot with the name
            // just drawn.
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
        // Chooses the moving set whenever the agent's configured speed is above 0, whatever its
        // current velocity.
        bool isMoving = GetComponent<NavMeshAgent>().speed > 0;
        GameObject[] options = isMoving ? deathScenesPrefabMoving : deathScenesPrefabStanding;
        int index = UnityEngine.Random.Range(0, options.Length);

        return options[index];
    }

    private float GetRandomPoints()
    {
        // Returns 1, 2 or 3 points.
        return UnityEngine.Random.Range(1, 4);
    }

    private AudioClip GetRandomScream()
    {
        int index = UnityEngine.Random.Range(0, screams.Length);
        return screams[index];
    }

    public void Die()
    {
        if (spawn != null)
        {
            // Frees the respawn slot; the death recorded next may raise the sector manager's
            // situation.
            spawn.vivo = false;
        }
        if (setoresManager != null)
        {
            setoresManager.RegistrarMorte();
        }
    }

    public void sortearHabilidades()
    {
        // Writes into arrays set in the Inspector: skillsImagens needs at least 9 entries,
        // skillsProvided and skillsPoints need at least 1, and only slot 0 is overwritten. For
        // example, numeroRandom 5 shows skillsImagens[5] and grants "Skill.Fishing" worth 8
        // points.
        switch (numeroRandom)
        {
            case 0:
                // skillsImagens already holds GameObjects, so .gameObject returns the same object.
                skillsImagens[0].gameObject.SetActive(true);

                skillsProvided[0] = "Skill.Jumpover";
                skillsPoints[0] = 10f;
                break;
            case 1:
                skillsImagens[1].gameObject.SetActive(true);

                skillsProvided[0] = "Skill.Climb";
                skillsPoints[0] = 25f;
                break;
            case 2:
                skillsImagens[2].gameObject.SetActive(true);

                skillsProvided[0] = "Skill.Repair";
                skillsPoints[0] = 15f;
                break;
            case 3:
                skillsImagens[3].gameObject.SetActive(true);

                skillsProvided[0] = "Skill.Cycling";
                skillsPoints[0] = 15f;
                break;
            case 4:
                skillsImagens[4].gameObject.SetActive(true);

                skillsProvided[0] = "Skill.Basketball";
                skillsPoints[0] = 20f;
                break;
            case 5:
                skillsImagens[5].gameObject.SetActive(true);

                skillsProvided[0] = "Skill.Fishing";
                skillsPoints[0] = 8f;
                break;
            case 6:
                skillsImagens[6].gameObject.SetActive(true);

                skillsProvided[0] = "Skill.Horse";
                skillsPoints[0] = 15f;
                break;
            case 7:
                skillsImagens[7].gameObject.SetActive(true);

                skillsProvided[0] = "Skill.Car";
                skillsPoints[0] = 15f;
                break;
            case 8:
                skillsImagens[8].gameObject.SetActive(true);

                skillsProvided[0] = "Skill.Caminhao";
                skillsPoints[0] = 15f;
                break;
        }
    }

    private void OnDestroy()
    {
        // Destroys the info object tied to this NPC so that it does not outlive the NPC.
        if (HabilidadesInfo)
        {
            
            Destroy(HabilidadesInfo);
        }
    }
}
