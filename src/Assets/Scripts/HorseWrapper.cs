/*
 * Sets the horse's starting speed flags and provides helpers to pulse a jump and to swap which
 * obstacle trigger object is active.
 */
using UnityEngine;
using System.Collections;

public class HorseWrapper : MonoBehaviour {

    private HorseController horse;
    public GameObject TriggerObstaclesSlow;
    public GameObject TriggerObstaclesFast;
    public bool startRunning;


    // Use this for initialization
    void Start () {
        horse = GetComponent<HorseController>();
        horse.Speed1 = false;
        // Exactly one of Speed2 and Speed3 ends up true, and startRunning selects Speed3.
        horse.Speed2 = !startRunning;
        horse.Speed3 = startRunning;
    }

    public void JumpHorse()
    {
        // Jump stays true for half a second before CoolDownJump clears it, so it acts as a short
        // pulse.
        horse.Jump = true;
        StartCoroutine(CoolDownJump());
    }

    IEnumerator CoolDownJump()
    {
        yield return new WaitForSeconds(.5f);
        horse.Jump = false;
    }

    public void ActivateFastTrigger()
    {
        TriggerObstaclesFast.SetActive(true);
        TriggerObstaclesSlow.SetActive(false);
    }

    public void ActivateSlowTrigger()
    {
        TriggerObstaclesFast.SetActive(false);
        TriggerObstaclesSlow.SetActive(true);
    }
}
