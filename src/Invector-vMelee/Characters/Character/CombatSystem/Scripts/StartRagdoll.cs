/*
 * Turns on this object's vRagdoll 0.2 seconds after Start, through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Invector.CharacterController;

public class StartRagdoll : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Ragdoll());
    }

    IEnumerator Ragdoll()
    {
        yield return new WaitForSeconds(0.2f);
        // Requires a vRagdoll on the same GameObject.
        var ragdollComponent = GetComponent<vRagdoll>();
        ragdollComponent.ActivateRagdoll();
    }
}
