using UnityEngine;

/// <summary>
/// Plays the music from the scene's start and each sound effect on its own source.
/// </summary>
public class AudioManager : MonoBehaviour {
    public AudioSource efxSource;
    public AudioSource musicSource;

    // Use this for initialization
    void Start () {
        musicSource.Play();
    }

    public void PlaySingle(AudioClip clip) {
        efxSource.PlayOneShot(clip);
    }
}
