using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays a fixed list of events once, starting in Start, then destroys its own GameObject.
/// </summary>
public class CutsceneManager : MonoBehaviour
{
    public CutsceneEvent[] events;

    public delegate void OnCutsceneStartListener();
    public delegate void OnCutsceneEndListener();

    private List<OnCutsceneStartListener> OnCutsceneStartListeners;
    private List<OnCutsceneEndListener> OnCutsceneEndListeners;

    void Start()
    {
        // StartCoroutine runs RunEvents up to its first yield right away, so start listeners added
        // after this Start are never called.
        StartCoroutine(RunEvents());
        // Forçar som espacializado nas cutscenes para ambientar certos sons, como por exemplo o relógio.
        var allSources = GetComponentsInChildren<AudioSource>();
        // A spatial blend of 1 makes each source fully 3D.
        foreach(var source in allSources)
        {
            source.spatialBlend = 1.0f;
        }
    }

    /// <summary>
    ///  Método iterativo que executar os acontecimentos da cutscene. Um evento define os sons a serem tocados, os objetos
    ///  a serem ativados/desativados e padrões de animação. Todos os componentes de um único evento são tocados de uma só vez.
    ///  Todos os eventos são tocados em ordem junto com as condicionais "SecondsToWait", que Especifica um delay entre os eventos
    ///  para uma real transição da cutscene.
    /// </summary>
    /// <returns>Corrotina de execução da cutscene.</returns>
    IEnumerator RunEvents()
    {
        if (this.OnCutsceneStartListeners != null)
        {
            OnCutsceneStartListeners.ForEach(listener => listener());
        }

        foreach (var currentEvent in events)
        {
            // Within one event, sounds, then objects, then animations are applied, all in the same
            // frame.
            Array.ForEach(currentEvent.soundsInfo, soundInfo => HandleSound(soundInfo));
            Array.ForEach(currentEvent.objectsInfo, objectInfo => HandleObject(objectInfo));
            Array.ForEach(currentEvent.animationsInfo, animationInfo => HandleAnimation(animationInfo));

            // secondsToWait is the delay after this event and before the next one.
            yield return new WaitForSeconds(currentEvent.secondsToWait);
        }

        if (this.OnCutsceneEndListeners != null)
        {
            OnCutsceneEndListeners.ForEach(listener => listener());
        }
        // End listeners run before destruction, and the listener lists are lost with the object.
        Destroy(this.gameObject);
        yield return null;
    }

    void HandleSound(SoundInfo soundInfo)
    {
        // Any failure, for example an unassigned source, is logged and skipped, so the cutscene
        // goes on.
        try
        {   
            soundInfo.source.pitch = soundInfo.pitch;
            if (soundInfo.action == SoundInfo.AudioAction.PlayOneShot)
            {
                soundInfo.source.loop = false;
                soundInfo.source.PlayOneShot(soundInfo.clip);
            } 
            else if (soundInfo.action == SoundInfo.AudioAction.PlayLoop)
            {
                soundInfo.source.loop = true;
                soundInfo.source.clip = soundInfo.clip;
                soundInfo.source.Play();
            } 
            else
            {
                // Any action other than the two play modes stops the source.
                soundInfo.source.Stop();
            }
        }
        catch (Exception)
        {
            print(GetStandardErrorMessage("AudioSource ou AudioClip"));
        }
    }

    void HandleObject(ObjectInfo objectInfo)
    {
        try
        {
            objectInfo.gameObject.SetActive(objectInfo.active);
            // Unity object truthiness: only an assigned, non-destroyed Transform triggers the
            // move.
            if (objectInfo.newPosition)
            {
                // Takes the target's parent first, then its world position and rotation.
                objectInfo.gameObject.transform.parent = objectInfo.newPosition.parent;
                objectInfo.gameObject.transform.position = objectInfo.newPosition.position;
                objectInfo.gameObject.transform.rotation = objectInfo.newPosition.rotation;
            }
        }
        catch (Exception)
        {
            print(GetStandardErrorMessage("GameObject ou ObjectInfo"));
        }
    }

    void HandleAnimation(AnimationInfo animationInfo)
    {
        try
        {
            // ForEach eh utilizado aqui para fugir do problema: InvalidCastException.
            Array.ForEach(animationInfo.boolParameters, parameter => animationInfo.controller.SetBool(parameter.parameterName, parameter.parameterValue));
            Array.ForEach(animationInfo.floatParameters, parameter => animationInfo.controller.SetFloat(parameter.parameterName, parameter.parameterValue));
        }
        catch (Exception)
        {
            print(GetStandardErrorMessage("Animator ou AnimationInfo"));
        }
    }

    string GetStandardErrorMessage(string component)
    {
        return "Há um problema com " + component + ", verifique se os mesmos estão corretamente assignados.";
    }

    public void OnCutsceneStart(OnCutsceneStartListener cutsceneStartListener)
    {
        // The lists are created on first registration, and RunEvents skips them while they are
        // null.
        if (this.OnCutsceneStartListeners == null)
        {
            this.OnCutsceneStartListeners = new List<OnCutsceneStartListener>();
        }

        this.OnCutsceneStartListeners.Add(cutsceneStartListener);
    }

    public void OnCutsceneEnd(OnCutsceneEndListener cutsceneEndListener)
    {
        if (this.OnCutsceneEndListeners == null)
        {
            this.OnCutsceneEndListeners = new List<OnCutsceneEndListener>();
        }

        this.OnCutsceneEndListeners.Add(cutsceneEndListener);
    }
}
