/*
 * Keeps HorseAudio in step with the horse's animator. On entering each named state, it sets the
 * galloping flag and then starts, switches or stops the movement sound. HorseAudio and
 * HorseController are looked up on the animator's object once and then cached.
 */
using UnityEngine;

public class HorseSound : StateMachineBehaviour
{
    private HorseAudio horseAudio;
    private HorseController horseController;

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (horseAudio == null)
        {
            horseAudio = animator.GetComponent<HorseAudio>();
        }
        if(horseController == null)
        {
            horseController = animator.GetComponent<HorseController>();
        }

        if (stateInfo.IsName("Locomotion"))
        {
            // In Locomotion the gallop loop is chosen only while HorseController's Speed3 flag is
            // set; otherwise the trot loop plays.
            horseAudio.isGalloping = horseController.Speed3;
            horseAudio.PlayMovement();
        }

        if (stateInfo.IsName("Galloping Stop"))
        {
            horseAudio.isGalloping = false;
            horseAudio.StopGalloping();
            
        }

        if (stateInfo.IsName("Galloping Start"))
        {
            horseAudio.isGalloping = true;
            horseAudio.PlayMovement();
        }

        if (stateInfo.IsName("Turn_R_90") || stateInfo.IsName("Turn_L_90"))
        {
            horseAudio.isGalloping = false;
            horseAudio.PlayMovement();
        }

        if (stateInfo.IsName("Idle Blend"))
        {
            horseAudio.StopMoving();
        }
    }

    override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (horseAudio == null)
        {
            horseAudio = animator.GetComponent<HorseAudio>();
        }

        // Leaving Locomotion clears the flag, so the next state does not inherit a gallop.
        if (stateInfo.IsName("Locomotion"))
        {
            horseAudio.isGalloping = false;
        }
    }
}
