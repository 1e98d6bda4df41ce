using UnityEngine;

/// <summary>
/// The background-music object. It is kept across scene loads; when Home loads again its new copy
/// destroys itself, so one stays. ToggleSound flips the saved "Muted" flag between 0 and 1 and sets
/// the listener volume to match.
/// </summary>
public class Dont_kil_background_music : MonoBehaviour
{
    private static Dont_kil_background_music instance;

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        GetComponent<AudioSource>().Play();
        ApplyMuted();
    }

    public void ToggleSound()
    {
        PlayerPrefs.SetInt("Muted", PlayerPrefs.GetInt("Muted", 0) == 0 ? 1 : 0);
        ApplyMuted();
    }

    private void ApplyMuted()
    {
        AudioListener.volume = PlayerPrefs.GetInt("Muted", 0) == 0 ? 1 : 0;
    }
}
