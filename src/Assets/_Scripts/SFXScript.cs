/*
 * Keeps a single scene-wide sound player that preloads every clip under the Sounds resources
 * folder into a name-keyed dictionary during Awake. Callers then play one-shot or looping sounds
 * by name or by clip, through the static Instance. The Instance is assigned in Awake, so other
 * scripts can use it from their Start onward.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


[RequireComponent(typeof(AudioSource))]
public class SFXScript : MonoBehaviour
{
  public static SFXScript Instance;
  public AudioSource oneShotSoundsSource;
  public AudioSource loopSoundSource;
  public AudioSource[] sources;
  private bool isSoundMuted;
  private Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();


  void Awake ()
  {
    SFXScript.Instance = this;
    this.GetAllSounds ();
  }


  void Start ()
  {
  }


  void Update ()
  {
  }


  private void GetAllSounds ()
  {
    // Each loaded object is cast to AudioClip, so a non-audio asset in the folder throws
    // InvalidCastException. Two clips sharing a name make Dictionary.Add throw ArgumentException.
    UnityEngine.Object[] loadedSounds = Resources.LoadAll ("Sounds");
    if (loadedSounds.Length > 0) {
      foreach (AudioClip audioClip in loadedSounds)
        this.sounds.Add (audioClip.name, audioClip);
    } else
      Debug.LogWarning ("Can't find sounds in dir _assets/Resources/Sounds_!");
  }


  public void PlaySound (string clipName)
  {
    if (clipName.Length > 0) {
      if (this.sounds.ContainsKey (clipName)) {
        // A new one-shot is dropped while the previous one is still playing, so sounds never
        // overlap on this source.
        if (!this.oneShotSoundsSource.isPlaying)
          this.oneShotSoundsSource.PlayOneShot (this.sounds [clipName]);
      } else
        Debug.LogWarning ("Can't find audioclip with name : " + clipName);
    } else
      Debug.LogWarning ("Audioclip not attached to script");
  }


  public void PlaySound (AudioClip clip)
  {
    if (clip != null) {
      // Only the clip's name is used; the clip stored in the dictionary is what plays.
      if (this.sounds.ContainsKey (clip.name)) {
        if (!this.oneShotSoundsSource.isPlaying)
          this.oneShotSoundsSource.PlayOneShot (this.sounds [clip.name]);
      } else
        Debug.LogWarning ("Can't find audioclip with name : " + clip.name);
    } else
      Debug.LogWarning ("Audioclip not attached to script");
  }


  public void PlayLoopSound (AudioClip clip)
  {
    if (clip != null) {
      if (this.sounds.ContainsKey (clip.name)) {
        // A running loop is left untouched, so starting a second loop does nothing until
        // StopLoopSound is called.
        if (!this.loopSoundSource.isPlaying) {
          this.loopSoundSource.clip = this.sounds [clip.name];
          this.loopSoundSource.loop = true;
          this.loopSoundSource.Play ();
        }
      } else
        Debug.LogWarning ("Can't find audioclip with name : " + clip.name);
    } else
      Debug.LogWarning ("Audioclip not attached to script");
  }


  public void StopLoopSound ()
  {
    this.loopSoundSource.Stop ();
    this.loopSoundSource.loop = false;
    this.loopSoundSource.clip = null;
  }


  public void MuteSounds (bool flag)
  {
    // Only sources listed in this array are muted; the other two sources are unaffected unless
    // they are included here.
    foreach (AudioSource audioSource in this.sources)
      audioSource.mute = flag;
  }
}
