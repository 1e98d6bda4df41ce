/*
 * Runs the home screen: it starts play at the saved level, shows coins, toggles music and handles
 * the settings panel and the quit popup. The public methods are UI callbacks, and Update maps
 * Escape onto the panels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class main : MonoBehaviour
{

    public Button musicToggleButton;
    public Sprite sound_on_sprite;
    public Sprite sound_off_sprite;
    private GameObject setting_object;
    public GameObject quit_popup_object;

    public AudioClip btnAudio;
    public AudioSource btnSource;

    private AudioSource audioSource;
    public Text coins_text;

    private Dont_kil_background_music background_Music;

     bool isSettingActive=false;

    public void PlayGame()
    {

        // Level 0 sends play to level1. Otherwise the scene name is built from the number, so a
        // current level of 7 loads "level7".
        if (DataManger.GetCurrentLevel() == 0)
        {
            SceneManager.LoadScene("level1");
        }
        else
        {
            SceneManager.LoadScene("level" + DataManger.GetCurrentLevel().ToString());
        }


    }

    private void Start()
    {

        btnSource.clip = btnAudio;

   
        // FindWithTag returns only an active object, so the object tagged Setting must be active
        // when Start runs.
        setting_object     = GameObject.FindWithTag("Setting");
        background_Music      = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        // With current level 0, this calls SaveCoins(100) on every Start before the balance is
        // read for display.
        if (DataManger.GetCurrentLevel() == 0)
        {
            DataManger.SaveCoins(100);
            coins_text.text = DataManger.GetCoins().ToString();
        }
        else
        {
            coins_text.text = DataManger.GetCoins().ToString();
        }
    
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            // Escape closes settings first. Only when settings are not open does it hide the quit
            // popup if it is visible, or else show it.
            if (isSettingActive)
            {
                setting_object.gameObject.SetActive(false);
                 isSettingActive = false;

            }
            else if (quit_popup_object.activeSelf.Equals(true))
                {
                quit_popup_object.gameObject.SetActive(false);
            }
            else {
                quit_popup_object.gameObject.SetActive(true);
                }
        }
    }

    public void onSettingOpen() {
        setting_object.gameObject.SetActive(true);
        isSettingActive = true;

    }

    public void exitApp()
    {
        Application.Quit();
    }

    public void HomeScreenPlay() {
        quit_popup_object.gameObject.SetActive(false);
    }

    public void btnSound() {
        btnSource.Play();
    }

    public void muteBackgroundMusic() { 
        background_Music.ToggleSound();
        updateIcon();

    }

    public void updateIcon() {

          // A missing "Muted" key reads as 0 and shows the sound-on sprite. muteBackgroundMusic
          // calls this after ToggleSound, so the icon follows any value stored there.
          if (PlayerPrefs.GetInt("Muted", 0) == 0)
            musicToggleButton.GetComponent<Image>().sprite = sound_on_sprite;
          else
            musicToggleButton.GetComponent<Image>().sprite = sound_off_sprite;
    }
}
