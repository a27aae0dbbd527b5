/*
 * Holds a hunger value clamped to the range 0 to maxHunger. Once a second it maps that value to
 * the animator's ZombieState band and IsZombie flag.
 */
using UnityEngine;
using Invector.CharacterController;

public class HungerBehaviour : MonoBehaviour {

    public float maxHunger;
    private float minHunger;
    public float currentHunger;

    public float[] hungerStates;

    public float hungerRate = 0.5f;

    Animator zombieController;
    private vThirdPersonInput controller;
    // Use this for initialization
    void Start() {
        controller = GetComponent<vThirdPersonController>();
        minHunger = hungerStates[0];       
        zombieController = GetComponent<Animator>();
        // The first check runs after one second and then every second after that; Unity finds the
        // method by its name string.
        InvokeRepeating("CheckHungerState",1,1);
	}
    void CheckHungerState()
    {
        // Scans from the last threshold down, so with ascending thresholds the first match is the
        // highest band reached. For example, thresholds {0, 30, 70} and hunger 50 give ZombieState
        // 1. If hunger is below every threshold, the animator is left unchanged.
        for (int i = hungerStates.Length - 1; i >= 0; i--)
        {
            if(currentHunger>=hungerStates[i])
            {
                zombieController.SetFloat("ZombieState", i);
                if(controller.recovering)
                {
                    AddHunger(hungerRate*10);
                    zombieController.SetFloat("IsZombie", 1);
                }
                else
                {
                    zombieController.SetFloat("IsZombie", 0);
                }
                break;
            }
        }
    }
    public void SetHunger(float newHunger)
    {
        currentHunger = Mathf.Clamp(newHunger, 0, maxHunger);
    }

    public void AddHunger(float ammount)
    {
        SetHunger(currentHunger + ammount);
    }

    public void ReduceHunger(float ammount)
    {
        SetHunger(currentHunger - ammount);
    }
	
}
