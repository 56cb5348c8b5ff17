using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Pairs a lookup name with its clip. Both are set in the Inspector.
/// </summary>
[System.Serializable]
public class Music {
    public string s_MusicName;
    public AudioClip Audio_Clip;
}

/// <summary>
/// Same pairing, used for sound effects.
/// </summary>
[System.Serializable]
public class SoundEffect {
    public string s_SoundEffectName;
    public AudioClip Audio_Clip;
}

/// <summary>
/// Plays the scene's sound effects by name, through the AudioSource beside it.
/// </summary>
public class SC_SoundManager : MonoBehaviour {
    static SC_SoundManager _instance;

    public List<SoundEffect> Li_SoundEffects;
    AudioSource Audio_Source;

    void Awake()
    {
        _instance = this;
        Audio_Source = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Plays the clip of that name once; an unknown name plays nothing.
    /// </summary>
    public static void PlaySoundEffect(string s_SoundEffectName, float f_Volume = 1f)
    {
        SoundEffect Sound = _instance.Li_SoundEffects.Find(item => item.s_SoundEffectName == s_SoundEffectName);
        if (Sound != null)
        {
            _instance.Audio_Source.PlayOneShot(Sound.Audio_Clip, f_Volume);
        }
    }
}
