using System;
using UnityEngine;

/// <summary>
/// Um acontecimento da cutscene: os sons, os objetos e as animações tocados de uma vez, e a espera até o próximo.
/// </summary>
[Serializable]
public class CutsceneEvent
{
    public SoundInfo[] soundsInfo;
    public ObjectInfo[] objectsInfo;
    public AnimationInfo[] animationsInfo;
    public float secondsToWait;
}

[Serializable]
public class SoundInfo
{
    public enum AudioAction { PlayOneShot, PlayLoop, Stop }

    public AudioSource source;
    public AudioClip clip;
    public float pitch = 1f;
    public AudioAction action;
}

[Serializable]
public class ObjectInfo
{
    public GameObject gameObject;
    public bool active;
    public Transform newPosition;
}

[Serializable]
public class AnimationInfo
{
    [Serializable]
    public class BoolParameter
    {
        public string parameterName;
        public bool parameterValue;
    }

    [Serializable]
    public class FloatParameter
    {
        public string parameterName;
        public float parameterValue;
    }

    public Animator controller;
    public BoolParameter[] boolParameters;
    public FloatParameter[] floatParameters;
}
