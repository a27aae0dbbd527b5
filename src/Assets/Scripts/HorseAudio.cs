/*
 * Drives two fully 3D audio sources for a horse. One source loops either the trotting or the
 * galloping clip. The other plays a single neigh or breath when a gallop ends. HorseSound sets
 * isGalloping and then calls PlayMovement, StopGalloping or StopMoving as the animator changes
 * state.
 */
using UnityEngine;

public class HorseAudio : MonoBehaviour {	

	public AudioClip Trotting;
	public AudioClip Galloping;
	public AudioClip GallopingStop;

    public AudioClip[] Breathing;
    public AudioClip[] Neighing;

    public AudioSource movementAudioSource;
    public AudioSource extrasAudioSource;

    public bool isGalloping = false;

    // Use this for initialization
    public void Start () {
        // A spatialBlend of 1 makes both sources fully positional, so their volume and panning
        // follow the horse in the world.
        movementAudioSource.spatialBlend = 1.0f;
        extrasAudioSource.spatialBlend = 1.0f;
    }

    public void PlayMovement()
    {
        if(isGalloping)
        {
            PlayGalloping();
        }else
        {
            PlayTrotting();
        }
    }

    private void PlayTrotting()
    {
        if (movementAudioSource == null)
        {
            movementAudioSource = GetComponent<AudioSource>();
        }
        // Comparing against the current clip keeps repeated calls during a trot from restarting
        // the loop from its beginning.
        if (movementAudioSource.clip != Trotting)
        {            
            movementAudioSource.Stop();
            movementAudioSource.loop = true;
            movementAudioSource.clip = Trotting;
            movementAudioSource.Play();            
        }        
    }

    private void PlayGalloping()
    {
        if (movementAudioSource == null)
        {
            movementAudioSource = GetComponent<AudioSource>();
        }
        if (movementAudioSource.clip != Galloping)
        {           
            movementAudioSource.Stop();
            movementAudioSource.loop = true;
            movementAudioSource.clip = Galloping;
            movementAudioSource.Play();
        }                
    }

    public void StopGalloping()
    {
        movementAudioSource.Stop();
        // Clearing the clip makes the next PlayMovement see a different clip, so the loop restarts
        // cleanly after the stop sound.
        movementAudioSource.clip = null;
        movementAudioSource.PlayOneShot(GallopingStop);
        PlayAudioStopGalloping();
        isGalloping = false;
    }

    public void StopMoving()
    {
        if (movementAudioSource == null)
        {
            movementAudioSource = GetComponent<AudioSource>();
        }
        // The flag is read before it is cleared, so the stop sound plays only when a gallop was
        // actually cut off.
        bool wasGalloping = isGalloping;
        isGalloping = false;
        movementAudioSource.Stop();
        movementAudioSource.clip = null;
        if(wasGalloping)
        {  
            movementAudioSource.PlayOneShot(GallopingStop);
        }
    }
    private void PlayAudioStopGalloping()
    {
        // The int overload excludes its upper bound, so this returns 1 or 2, giving even odds of a
        // neigh or a breath.
        if (Random.Range(1, 3) == 1)
        {
            extrasAudioSource.PlayOneShot(GetRandomClip(Neighing));
        }
        else
        {
            extrasAudioSource.PlayOneShot(GetRandomClip(Breathing));
        }
    }
    private AudioClip GetRandomClip(AudioClip[] clips)
    {
        // Expects a non-empty array, and each clip is equally likely because the upper bound is
        // exclusive.
        return clips[Random.Range(0, clips.Length)];
    }
}
