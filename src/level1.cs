/*
 * Runs a four-digit keypad lock for one level. Digit buttons copy their label into the first empty
 * field of input_1 to input_4. Writing input_4 fires the listener registered in Start, so
 * ValueChangeCheck joins the four fields and compares the number with a constant. A match starts a
 * timed coroutine that opens the door, shows the clear panel, saves the next level and pays a
 * first-clear reward through DataManger. A mismatch flashes a wrong-answer panel, vibrates and
 * clears the fields, while Update closes panels on presses outside them and keeps the coin label
 * in step with DataManger.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class level1 : MonoBehaviour
{
    private int sceneIndex;

    /// <summary>
    /// Set in Start from whichever instance of that type is in the scene; muteBackgroundMusic
    /// toggles sound through it.
    /// </summary>
    Dont_kil_background_music background_Music;

    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;


    public Button btn1;
    public Button btn2;
    public Button btn3;
    public Button btn4;
    public Button btn5;
    public Button btn6;
    public Button btn7;
    public Button btn8;
    public Button btn9;
    public Button btn0;

    public Button HintBtn;
    public Button HintBtn1;

    public Text btn1_text;
    public Text btn2_text;
    public Text btn3_text;
    public Text btn4_text;
    public Text btn5_text;
    public Text btn6_text;
    public Text btn7_text;
    public Text btn8_text;
    public Text btn9_text;
    public Text btn0_text;
    public Text coins_text;

    /// <summary>
    /// Holds the last digit label read by a button handler; each handler overwrites it before
    /// passing it to CheckEmptyField.
    /// </summary>
    private string inputValue;
    public GameObject passPopUP_Obj;
    public GameObject levelClearObj;
    public GameObject PausePanelObj;
    public GameObject hintPanelObj;

    public GameObject adCoinPanelObj;

    public GameObject wrongAnswerPanelObj;

    public Animator animator;
    public Animator passwordPad_animator;
    public Animator pausePad_animator;

    public AudioClip btn_click_audioClip;
    public AudioSource btn_audioSource;

    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;

    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;

    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;


    public Button musicToggleButton;
    public Sprite music_on_sprite;
    public Sprite music_off_sprite;

    public Image d_active_img;
    public GameObject active_play_panel;
    private bool condition = true;
    void Start()
    {
        // updateIcon runs right after, so the music button shows the saved mute state from the
        // first frame.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();


        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;
        // Only the fourth field is watched, so the code is checked once input_4 gets text. The
        // listener also fires when input_4 is emptied, and ValueChangeCheck ignores that case.
        input_4.onValueChanged.AddListener((string a) =>
        {
            ValueChangeCheck();
        });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        this.coins_text.text = DataManger.GetCoins().ToString();


    }
    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }
    /// <summary>
    /// All ten digit handlers follow this pattern: read the button's own label, place it in the
    /// next empty field, play the click. The label text, not the method, decides which digit is
    /// entered.
    /// </summary>
    public void ButtonOneClick() {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    /// <summary>
    /// Shows the level-clear panel and plays its sound; ActivationRoutines shows the same panel on
    /// its own timer without this sound.
    /// </summary>
    public void onDoorOpenAnimationFinished()
    {
        levelClearObj.gameObject.SetActive(true);
        level_clear_audioSource.Play();

    }

    public void ButtonTwoClick()
    {
        inputValue = btn2_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    public void ButtonThreeClick()
    {
        inputValue = btn3_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    public void ButtonFourClick()
    {
        inputValue = btn4_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    public void ButtonFiveClick()
    {
        inputValue = btn5_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    public void ButtonSixClick()
    {
        inputValue = btn6_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    public void ButtonSevenClick()
    {
        inputValue = btn7_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    public void ButtonEightClick()
    {
        inputValue = btn8_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    public void ButtonNineClick()
    {
        inputValue = btn9_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    public void ButtonZeroClick()
    {
        inputValue = btn0_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    /// <summary>
    /// Fills the slots strictly left to right, so the first empty field takes the digit. When all
    /// four hold text the press is dropped and nothing is overwritten. Filling input_4 triggers its
    /// listener and so the code check.
    /// </summary>
    public void CheckEmptyField(string check_field)
    {
        if (input_1.text.ToString().Equals(string.Empty))
        {
            input_1.text = check_field;
        } else if (input_2.text.ToString().Equals(string.Empty))
        {
            input_2.text = check_field;
        } else if (input_3.text.ToString().Equals(string.Empty))
        {
            input_3.text = check_field;
        } else if (input_4.text.ToString().Equals(string.Empty))
        {
            input_4.text = check_field;
        }
    }

    public void ValueChangeCheck()
    {
        // An empty input_4 means the code is incomplete or was just cleared by ClearFields or
        // EraseTextInputField, so nothing is checked.
        if (input_4.text.ToString().Equals(string.Empty))
        {
            
        }
        else
        {
            string field_1 = input_1.text.ToString();
            string field_2 = input_2.text.ToString();
            string field_3 = input_3.text.ToString();
            string field_4 = input_4.text.ToString();
            // Fields are concatenated as strings, then parsed: "1","2","3","4" gives "1234" and so
            // 1234. A leading zero drops out in the parse, so "0","1","2","3" compares as 123.
            string password = field_1 + field_2 + field_3 + field_4;

            if (int.Parse(password) == 4967)
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // On a wrong code the panel coroutine, the sound and the device vibration start
                // together; ActivationRoutine clears the fields one second later.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();//vibrations
            }
        }
  
    }

    void Update()
    {
        // Escape leaves the level for the Home scene from any state.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }

        // Each frame every closable panel is tested for a press outside its bounds;
        // HideIfClickedOutside skips inactive panels.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // Re-reading the balance every frame keeps the label right even when other code changes
        // the coins.
        this.coins_text.text = DataManger.GetCoins().ToString();
    }
    public void Hintbtn()
    {
        // The saved hint state makes the purchase one-time, so later presses return without
        // charging.
        if (DataManger.isFirstLevelHint1Acquire())
        {
            return;
        } else
        {
            // Charges 20 coins and refreshes the label, then records the hint as bought, so the
            // next press takes the early return.
            DataManger.SaveCoins(DataManger.GetCoins()-20);
            coins_text.text = DataManger.GetCoins().ToString();
            DataManger.saveFirstLevelHint1State(1);
        }
    }
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        SceneManager.LoadScene("level1");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levels");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }
    public void NextLevel()
    {
        SceneManager.LoadScene("level2");
    }
    /// <summary>
    /// Works as backspace: it clears the last filled field, checking from input_4 down to input_1,
    /// one field per call. With all four empty it does nothing.
    /// </summary>
    public void EraseTextInputField()
    {
        if (input_4.text.ToString().Equals(string.Empty))
        {
            if (input_3.text.ToString().Equals(string.Empty))
            {
                if (input_2.text.ToString().Equals(string.Empty))
                {
                    if (input_1.text.ToString().Equals(string.Empty))
                    {
 
                    }
                    else
                    {
                        input_1.text = string.Empty;
                    }
                } else
                {
                    input_2.text = string.Empty;
                }
            } else
            {
                input_3.text = string.Empty;
            }
        }
        else
        {
            input_4.text = string.Empty;
        }

    }

    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");

    }
    public void PasswordPopUpAnimation_close()
    {
        // Any exception from setting the trigger is caught and its message kept only in a local,
        // so the caller carries on.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        } catch (Exception e)
        {
            string error_msg = e.Message.ToString();
        }
        
    }

    public void PausePopUpAnimation_close()
    {
        try
        {
            pausePad_animator.SetTrigger("close_pause");
        }
        catch (Exception e)
        {
            string error_msg = e.Message.ToString();
        }

    }



    /// <summary>
    /// This is what deactivates the password popup. HideIfClickedOutside only fires the close
    /// trigger, so the panel stays active until this runs.
    /// </summary>
    public void passwordCloseAnimationCompleted()
    {
        this.passPopUP_Obj.gameObject.SetActive(false);
    }
    public void pauseCloseAnimationCompleted()
    {
        this.PausePanelObj.gameObject.SetActive(false);
    }
    public void OpenPausePanelAnimation()
    {
        pausePad_animator.SetTrigger("open_pause");
    }
    void HideIfClickedOutside(GameObject panel)
    {
        // GetMouseButton is true on every frame the button is held, so one held press outside the
        // panel can set the close trigger on several frames. The point is tested against the
        // panel's RectTransform using Camera.main.
        if (Input.GetMouseButton(0) && panel.activeSelf &&
            !RectTransformUtility.RectangleContainsScreenPoint
               (panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
            // Password and pause panels close through their animators; hint and ad-coin panels are
            // simply deactivated.
            if (panel.Equals(passPopUP_Obj))
            {
                PasswordPopUpAnimation_close();

            } else if (panel.Equals(PausePanelObj)) {
                PausePopUpAnimation_close();

            } else if (panel.Equals(hintPanelObj))
            {
                panel.SetActive(false);

            } else if (panel.Equals(adCoinPanelObj))
            {
                panel.SetActive(false);

            }
        }
    }
    /// <summary>
    /// Emptying input_4 fires its listener once more; by then the other fields are already empty,
    /// and ValueChangeCheck sees an empty input_4 and skips.
    /// </summary>
    public void ClearFields()
    {
        this.input_1.text = string.Empty;
        this.input_2.text = string.Empty;
        this.input_3.text = string.Empty;
        this.input_4.text = string.Empty;
       
    }

    IEnumerator ActivationRoutine()
    {
        // A zero wait still moves the panel to a later frame, after ValueChangeCheck has returned.
        yield return new WaitForSeconds(0f);
        this.wrongAnswerPanelObj.SetActive(true);



        // The wrong-answer panel stays up for one second, then the fields are wiped for a new try.
        yield return new WaitForSeconds(1f);
        this.wrongAnswerPanelObj.SetActive(false);
        this.ClearFields();




    }

    /// <summary>
    /// Runs the correct-code sequence, about four seconds in all. After 1 s the popup hides and the
    /// door opens with sound, 2 s later the clear panel shows, and after a final second the play
    /// panel is enabled and progress is saved.
    /// </summary>
    IEnumerator ActivationRoutines()
    {

        yield return new WaitForSeconds(1f);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();

        yield return new WaitForSeconds(2f);
        this.levelClearObj.SetActive(true);

        yield return new WaitForSeconds(1f);

        this.d_active_img.enabled = false;
        this.active_play_panel.SetActive(true);

        // Level 2 is saved as current on every clear. The 10-coin reward is paid only while the
        // level is not yet saved as cleared, and marking it cleared afterwards means a replay pays
        // nothing.
        DataManger.SaveCurrentLevel(2);
        if (DataManger.isFirstLevelClear())
        {
            //no chnage
        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10);
            coins_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveFirstLevelClear();
            
    }
    public void buttonChange()
    {
    }
    /// <summary>
    /// The icon is refreshed after the toggle, so it shows whatever the Muted pref holds once
    /// ToggleSound returns.
    /// </summary>
    public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
        // A missing or 0 Muted value shows the on sprite; any other value shows the off sprite.
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }
        else
        {
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;
        }
    }
}
