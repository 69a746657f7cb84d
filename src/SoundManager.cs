using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's clips by name: playSingleshotsounds plays a clip once, playloopsounds loops it
/// and stoploopsounds stops that loop. Each clip gets its own AudioSource, so loops play side by
/// side.
/// </summary>
public class SoundManager : MonoBehaviour {
    public AudioClip[] clips;
    Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();

    void OnEnable() {
        AceEvents.playSingleshotsounds += PlaySingleShot;
        AceEvents.playloopsounds += PlayLoop;
        AceEvents.stoploopsounds += StopLoop;
    }

    void OnDisable() {
        AceEvents.playSingleshotsounds -= PlaySingleShot;
        AceEvents.playloopsounds -= PlayLoop;
        AceEvents.stoploopsounds -= StopLoop;
    }

    AudioSource SourceOf(object obj) {
        string clipName = obj.ToString();
        AudioSource source;
        if (!sources.TryGetValue(clipName, out source)) {
            source = gameObject.AddComponent<AudioSource>();
            source.clip = System.Array.Find(clips, clip => clip.name == clipName);
            sources[clipName] = source;
        }
        return source;
    }

    void PlaySingleShot(object obj, System.EventArgs args) {
        AudioSource source = SourceOf(obj);
        source.loop = false;
        source.Play();
    }

    void PlayLoop(object obj, System.EventArgs args) {
        AudioSource source = SourceOf(obj);
        source.loop = true;
        source.Play();
    }

    void StopLoop(object obj, System.EventArgs args) {
        SourceOf(obj).Stop();
    }
}
