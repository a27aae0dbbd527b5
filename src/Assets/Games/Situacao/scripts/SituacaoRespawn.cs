/*
 * Spawns and clears the NPCs of one scene section. Instanciar starts a coroutine that places the
 * prefab of each living NPCRespawn entry at its spawn point, 0.25 seconds apart, and sets up its
 * AI. Destruir removes spawned NPCs, their ragdolls and loose objects, 0.1 seconds apart.
 * ResetRespawn marks every entry alive again, so the next Instanciar spawns all of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Invector.CharacterController;

public class SituacaoRespawn : MonoBehaviour {
    public NPCRespawn[] npcs;
    public Transform npcsParent;
    public Transform objetosParent;
    public Transform waypointsParent;

    public void Instanciar()
    {
        StartCoroutine(InstanciarTempo());
    }

    IEnumerator InstanciarTempo()
    {
        foreach (NPCRespawn npc in npcs)
        {
            // Entries with vivo false are skipped with no wait, so only spawned NPCs add the 0.25
            // second delay.
            if (npc.vivo)
            {
                GameObject instancia = Instantiate(npc.prefab, npc.posicao.position, npc.posicao.rotation, npcsParent);
                // If the prefab has no AIBehaviors or NPCBehaviour, a later access throws. The
                // catch then moves the instance under objetosParent, so Destruir still removes it
                // as a loose object.
                try {
                    var behaviors = instancia.GetComponent<AIBehavior.AIBehaviors>();
                    var behaviour = instancia.GetComponent<NPCBehaviour>();
                    if (npc.waypointPadrao != null)
                    {
                        Array.ForEach<AIBehavior.PatrolState>(behaviors.GetStates<AIBehavior.PatrolState>(), (AIBehavior.PatrolState patrol) =>
                        {
                            patrol.patrolPointsGroup = npc.waypointPadrao;
                        });
                    }
                    behaviors.GetState<AIBehavior.FleeState>().fleeToTarget = npc.targetFuga;
                    // An empty name falls back to "Idle" and is written back to the entry, so
                    // later spawns reuse that value.
                    if (npc.estadoInicial==String.Empty) {
                        npc.estadoInicial = "Idle";
                    }
                    // A state name that cannot be resolved only skips setting the starting state;
                    // the rest of the setup still runs.
                    try
                    {
                        behaviors.initialState = behaviors.GetStateByName(npc.estadoInicial);
                        behaviors.ChangeActiveStateByName(npc.estadoInicial);
                    }
                    catch(Exception e)
                    {
                    }

                    // Searches upward from this spawner, not from the NPC, so all NPCs share the
                    // spawner's SetoresManager.
                    behaviour.setoresManager = GetComponentInParent<SetoresManager>();
                    behaviour.spawn = npc;
                }
                catch(Exception e) {
                    instancia.transform.parent = objetosParent;
                }
                yield return new WaitForSeconds(0.25f);
            }
        }
    }

    public void Destruir()
    {
        StartCoroutine(DestruirTempo());
    }

    IEnumerator DestruirTempo()
    {
        NPCBehaviour[] npcs = npcsParent.GetComponentsInChildren<NPCBehaviour>();
        foreach (NPCBehaviour npc in npcs)
        {
            Destroy(npc.gameObject);
            yield return new WaitForSeconds(0.1f);
        }
        vRagdoll[] ragdolls = npcsParent.GetComponentsInChildren<vRagdoll>();
        foreach (vRagdoll ragdoll in ragdolls)
        {
            Destroy(ragdoll.gameObject);
            yield return new WaitForSeconds(0.1f);
        }

        // Children are first copied into a list so the loop below does not enumerate objetosParent
        // while destroying its children.
        List<Transform> objects = new List<Transform>();
        foreach(Transform t in objetosParent)
        {
            objects.Add(t);
        }
        foreach (Transform objeto in objects)
        {
            Destroy(objeto.gameObject);
            yield return new WaitForSeconds(0.1f);
        }

    }

    public void ResetRespawn()
    {
        foreach (NPCRespawn npc in npcs)
        {
            npc.vivo = true;
        }
    }
}
