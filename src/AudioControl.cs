/*
 * Plays or stops, by clip name, the sources it was given: every source with a matching name
 * responds, and an unknown name does nothing. Instance holds the most recently awakened copy.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour
{
    public static AudioControl Instance;
    public AudioSource[] sounds;
    private void Awake()
    {
        Instance = this;
    }
    // Plays the source whose clip has that name.
    public void OpenSound(string name)
    {
        foreach (AudioSource sound in sounds)
        {
            if (sound.clip.name == name)
                sound.Play();
        }
    }
    public void StopSound(string name)
    {
        foreach (AudioSource sound in sounds)
        {
            if (sound.clip.name == name)
                sound.Stop();
        }
    }
}
