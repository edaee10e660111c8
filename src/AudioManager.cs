/*
 * Plays named sound effects through one AudioManager reached via the static Instance. Each
 * AudioEntry holds a clip and its settings. Awake creates one AudioSource per entry on the
 * manager's own GameObject and stores it back in the entry. The play and stop methods look an
 * entry up by Name and act on that stored source, so they only work after Awake has run. A name
 * that matches no entry does nothing, and when names repeat, only the first match in list order is
 * used.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AudioEntry 
{
    public string Name;
    public AudioClip Clip;
    public float Volume = 1;
    public float Pitch = 1;
    public bool PlayOnAwake;
    public bool Loop;

    /// <summary>
    /// Filled by AudioManager.Awake and null until then.
    /// </summary>
    [HideInInspector]
    public AudioSource Source;
}
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    public List<AudioEntry> AudioEntries = new List<AudioEntry>();

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        // Settings are copied once, so later edits to an entry's Volume or Pitch fields don't
        // reach its source.
        foreach (var entry in AudioEntries)
        {
            AudioSource entrySource = gameObject.AddComponent<AudioSource>();
            entrySource.clip = entry.Clip;
            entrySource.volume = entry.Volume;
            entrySource.pitch = entry.Pitch;
            entrySource.playOnAwake = entry.PlayOnAwake;
            entrySource.loop = entry.Loop; 
            entry.Source = entrySource;
        }
    }

    public void PlaySound( string name)
    {
        Debug.Log(name);
        foreach (var entry in AudioEntries)
        {
            if (entry.Name == name)
            {
                entry.Source.Play();
                break;
            }
        }
    }

    public void PlaySoundAtPitch( string name, float pitch)
    {
        foreach (var entry in AudioEntries)
        {
            if (entry.Name == name)
            {
                // The new pitch stays on the source, so later PlaySound calls for the same name
                // also use it.
                entry.Source.pitch = pitch;
                entry.Source.Play();
                break;
            }
        }
    }

    public void PlaySoundRandomPitch(string name, float range)
    {
        foreach (var entry in AudioEntries)
        {
            if (entry.Name == name)
            {
                entry.Source.pitch = range;
                entry.Source.Play();
                break;
            }
        }
    }

    public void StopSound( string name)
    {
        foreach (var entry in AudioEntries)
        {
            if (entry.Name == name)
            {
                entry.Source.Stop();
                break;
            }
        }
    }
}
