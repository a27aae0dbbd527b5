/*
 * Snaps any Player- or Vehicle-tagged collider entering this trigger to height yDefault, keeping
 * its x and z.
 */
using UnityEngine;

public class FixPlayerHeight : MonoBehaviour {
    public float yDefault;

    private void OnTriggerEnter(Collider other) {
        if (other.CompareTag("Player") || other.CompareTag("Vehicle"))
            other.transform.position = new Vector3(other.transform.position.x, yDefault, other.transform.position.z);
    }
}
