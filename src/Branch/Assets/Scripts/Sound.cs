/*
 * Holds one named sound's clip and playback settings, plus its AudioSource.
 */
using UnityEngine;
using System;

[Serializable]
public class Sound
{

    public string name;

    public AudioClip clip;

    public float volume;
    public float pitch;
    public bool loop;

    public AudioSource source;

}
