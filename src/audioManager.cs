using UnityEngine;

public class audioManager : MonoBehaviour
{
    private static audioManager instance;
    private AudioSource source;

    public static audioManager GetInstance()
    {
        if (instance == null)
        {
            GameObject singleton = new GameObject();
            singleton.name = "audioManager";
            instance = singleton.AddComponent(typeof(audioManager)) as audioManager;
            instance.source = singleton.AddComponent(typeof(AudioSource)) as AudioSource;
        }
        return instance;
    }

    /// <summary> Plays the clip at Resources path once. </summary>
    public void PlaySoundEffect(string path)
    {
        source.PlayOneShot(Resources.Load(path, typeof(AudioClip)) as AudioClip);
    }
}
