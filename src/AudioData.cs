/*
 * One pending music request for AudioManager: target volume, clip and whether to fade in.
 */
using UnityEngine;

public class AudioData
{
    public float Volume;
    public AudioClip TargetClip;
    public bool NeedFadeIn;
}
