/*
 * Plays clips from an inspector array through one AudioSource that it adds in Start, using a
 * static method.
 */
using UnityEngine;

// Sound Manager to use anywering in any situation

public class SoundManager : MonoBehaviour {

    public AudioClip[] clips;
    static SoundManager _manager;
    AudioSource _aSource;

    // Use this for initialization
    void Start () {
        _manager = this;
        _aSource = gameObject.AddComponent<AudioSource>();
        _aSource.loop = false;
        _aSource.playOnAwake = false;
        transform.position = Camera.main.transform.position;
	}
	
    public static void PlaySoundWithIndex(int index)
    {
        // Calls made before Start has run are ignored.
        if (_manager == null)
            return;
        // Sharing one source means a new clip replaces whatever is playing.
        _manager._aSource.clip = _manager.clips[index];
        _manager._aSource.Play();
    }
}
