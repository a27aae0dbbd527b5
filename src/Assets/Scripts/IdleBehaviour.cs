/*
 * Every time seconds, sets the animator's idleType float to a random blend value.
 */
using UnityEngine;

public class IdleBehaviour : MonoBehaviour {

    public int idleTypes;
    public int time;
    Animator controller;

    // Use this for initialization
    void Start () {
        controller = GetComponent<Animator>();
        InvokeRepeating("ChangeIdleType", time, time);
    }

    void ChangeIdleType()
    {
        // The int range excludes its top, so idleTypes 3 gives 0 to 200, which becomes 0.00 to
        // 2.00 in steps of 0.01.
        float value = (Random.Range(0,(idleTypes-1)*100+1))/100f;
        controller.SetFloat("idleType", value);
    }

}
