using UnityEngine;

/// <summary>
/// Plays clips loaded from Resources: one looping music source and one for sound effects, on an
/// object kept across scene loads.
/// </summary>
public class audioManager : MonoBehaviour
{
    private static audioManager instance;
    private AudioSource music;
    private AudioSource effect;

    public static audioManager GetInstance()
    {
        if (instance == null)
        {
            GameObject obj = new GameObject("audioManager");
            DontDestroyOnLoad(obj);
            instance = obj.AddComponent<audioManager>();
            instance.music = obj.AddComponent<AudioSource>();
            instance.music.loop = true;
            instance.effect = obj.AddComponent<AudioSource>();
        }
        return instance;
    }

    /// <summary>
    /// Replaces the background music.
    /// </summary>
    public void PlayMainMuisc(string path)
    {
        music.clip = Resources.Load<AudioClip>(path);
        music.Play();
    }

    public void PlaySoundEffect(string path)
    {
        effect.clip = Resources.Load<AudioClip>(path);
        effect.Play();
    }
}
