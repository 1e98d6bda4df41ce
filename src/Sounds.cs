/*
 * Mirrors a saved "Muted" preference onto the global audio volume and the toggle button's sprite,
 * both at start and whenever pauseMusic toggles the background music object found in Start.
 */
using UnityEngine;
using UnityEngine.UI;




public class Sounds : MonoBehaviour
{

    private Dont_kil_background_music music;
    public Button musicToggleButton;
    public Sprite sound_on_sprite;
    public Sprite sound_off_sprite;
    Dont_kil_background_music background_Music;

	// Use this for initialization
	void Start ()
    {
       background_Music = GameObject.FindObjectOfType<Dont_kil_background_music>();
       updateIcon();
	}
	
	// Update is called once per frame
	void Update ()
    {

	}

    public void updateIcon()
    {
        // A missing key defaults to 0, so sound starts on; any nonzero value counts as muted.
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            AudioListener.volume = 1;
            musicToggleButton.GetComponent<Image>().sprite = sound_on_sprite;
        }
        else
        {
            AudioListener.volume = 0;
            musicToggleButton.GetComponent<Image>().sprite = sound_off_sprite;
        }
    }
    public void pauseMusic()
    {
        background_Music.ToggleSound();
        // Re-reads the preference right after the toggle call.
        updateIcon();
    }
}
