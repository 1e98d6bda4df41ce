/*
 * Runs a four-digit keypad puzzle: digit buttons fill four input fields left to right, erase
 * clears them right to left, and filling the fourth field checks the joined digits against 3254. A
 * correct code hides the keypad, opens the door, shows the level-clear panels, saves level 12 as
 * current and pays a one-time 10-coin reward. A wrong code plays a sound, vibrates, flashes a
 * wrong-answer panel and empties the fields. Hints, the digit-removing bomb and auto-filled digits
 * cost coins held by DataManger, and a shortfall opens the ad-coin panel. Each frame, Update
 * returns to Home on Escape, closes pop-ups pressed outside and redraws the coin count.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections;


public class level11 : MonoBehaviour
{
    private Dont_kil_background_music background_Music; // Reference to the other script

    private int sceneIndex;
    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;

    public Button btn1;
    public Button btn2;
    public Button btn3;
    public Button btn4;
    public Button btn5, btn6, btn7, btn8, btn9, btn0;

    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text;
    public Text coin_text;

    /// <summary>
    /// Holds the digit read from the last pressed key's label; it is only passed on to
    /// CheckEmptyField.
    /// </summary>
    private string inputValue;

    public GameObject passPopUP_Obj, levelClearObj, PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj;
    /// <summary>
    /// animator gets the "open" trigger in the success routine, alongside the door sound; the other
    /// two drive the keypad and pause pop-ups.
    /// </summary>
    public Animator animator, passwordPad_animator, pausePad_animator;

    public AudioClip btn_click_audioClip;
    public AudioSource btn_audioSource;
    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;
    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;
    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;

    public Button musicToggleButton; // Reference to the UI Button
    public Sprite music_on_sprite; // Reference to the Unmuted Button sprite icon
    public Sprite music_off_sprite; // Reference to the Muted Button sprite icon
    public GameObject hintSlide, hint2Slide;
    public Animator slidePanel_animator, slidehint2_animator;

    public Button hint_btn1, hint2_btn;

    /// <summary>
    /// The image is disabled and the play panel shown only at the end of the success routine;
    /// bomb_deactivate appears after the second bomb use.
    /// </summary>
    public Image d_active_img;
    public GameObject active_play_panel, bomb_deactivate;
    public Button bomb_Btn;

    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>(); // Find the background music in the scene
        updateIcon();

        // Each source gets its clip once here, so later code only calls Play().
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only the fourth field is watched because digits land there last, so a change means the
        // code is complete or was just cleared.
        input_4.onValueChanged.AddListener(a =>
        {
            ValueChangeCheck();
        });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();
    }

    void SubmitName(String arg0)
    {
        Debug.Log(arg0);

    }
    public void BombPressed()
    {
        // The first press removes keys 0 and 6 and the second removes 7 and 9, at 40 coins each.
        // IsActive turns false once a key's GameObject is deactivated, which moves the next press
        // on. Example with 100 coins: 60 left, then 20 left with bomb_deactivate shown, and a
        // third press reaches the ad-coin branch.
        if (btn0.IsActive() && btn6.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn0.gameObject.SetActive(false);
            btn6.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn7.IsActive() && btn9.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn7.gameObject.SetActive(false);
            btn9.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            bomb_deactivate.SetActive(true);
        }
        else
        {
            // Reached below 40 coins or once both pairs are gone; the keypad is hidden so the
            // ad-coin panel replaces it.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }
    public void ButtonOneClick()
    {
        // The entered digit comes from the key's label text, not a constant; the other nine Click
        // methods work the same way.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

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

    public void CheckEmptyField(string check_field)
    {
        // Fills the first empty field, checking 1 to 4; with all four filled the press does
        // nothing. Example: 3, 2, empty, empty plus key 5 gives 3, 2, 5, empty.
        if (input_1.text.ToString().Equals(string.Empty))
        {
            input_1.text = check_field;
        }
        else if (input_2.text.ToString().Equals(string.Empty))
        {
            input_2.text = check_field;
        }
        else if (input_3.text.ToString().Equals(string.Empty))
        {
            input_3.text = check_field;
        }
        else if (input_4.text.ToString().Equals(string.Empty))
        {
            // Setting this field fires its onValueChanged listener, so the code check runs inside
            // this call.
            input_4.text = check_field;
        }
    }

    public void ValueChangeCheck()
    {
        // ClearFields and EraseTextInputField also empty this field and raise the listener;
        // returning here skips checking an incomplete code.
        if (input_4.text.ToString().Equals(string.Empty))
            return;

        String str1 = input_1.text.ToString();
        String str2 = input_2.text.ToString();
        String str3 = input_3.text.ToString();
        String str4 = input_4.text.ToString();

        // The digits are joined as text, then parsed: 3, 2, 5, 4 becomes "3254", which equals
        // 3254.
        string result = str1 + str2 + str3 + str4;
        if (int.Parse(result) == 3254)
        {
            StartCoroutine(ActivationRoutines());
        }
        else
        {
            StartCoroutine(ActivationRoutine());
            wrong_answer_audioSource.Play();
            Handheld.Vibrate();
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Home");
        }


        // Check if the clicked object is not one of the pop-ups
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);

        // Redrawn every frame, so every balance change made in this scene shows.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    public void Home()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("level11");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("levels");
        btn_audioSource.Play();
    }

    public void MoveToNextLevel()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("level12");
        btn_audioSource.Play();
    }
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    public void EraseTextInputField()
    {
        // Works as backspace: clears the last filled field, checking 4 down to 1, and does nothing
        // when all are empty. Example: 3, 2, empty, empty leaves just 3.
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
                }
                else
                {
                    input_2.text = string.Empty;
                }
            }
            else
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
        // Any exception from SetTrigger is caught and dropped, so the outside-press handling in
        // Update carries on.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }
        catch (System.Exception e)
        {
            e.Message.ToString();
        }
    }
    public void PausePopUpAnimation_close()
    {
        try
        {
            pausePad_animator.SetTrigger("close_pause");
        }
        catch (System.Exception e)
        {
            e.Message.ToString();
        }
    }

    public void passwordCloseAnimationCompleted()
    {
        // Call to set the panel inactive after close animation
        passPopUP_Obj.gameObject.SetActive(false);
    }

    public void pauseCloseAnimationCompleted()
    {
        // Call to set the panel inactive after close animation
        PausePanelObj.gameObject.SetActive(false);
    }

    public void OpenPausePanelAnimation()
    {
        pausePad_animator.SetTrigger("open_pause");
    }

    void HideIfClickedOutside(GameObject panel)
    {
        // GetMouseButton is true on every frame the left button is held. Password and pause panels
        // stay active until their close animation ends, so their close trigger is set on each held
        // frame; hint and ad-coin panels are deactivated at once.
        if (Input.GetMouseButton(0) && panel.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
            if (panel.Equals(passPopUP_Obj))
            {
                PasswordPopUpAnimation_close();
            }
            else if (panel.Equals(PausePanelObj))
            {
                PausePopUpAnimation_close();
            }
            else if (panel.Equals(hintPanelObj))
            {
                panel.SetActive(false);
            }
            else if (panel.Equals(adCoinPanelObj))
            {
                panel.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The first hint is paid for only once, through the stored Eleven flag. On later presses the
    /// slides are shown again instead of being charged.
    /// </summary>
    public void Hintbtn()
    {
        // No charge once hint 1 is owned; slide 2 reopens, with its buy button hidden, only if
        // hint 2 is owned too.
        if (DataManger.isElevenLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isElevenLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }
            else
            {

            }

        }
        else if (DataManger.GetCoins() >= 40)
        {
            // First purchase: 40 coins, then the stored flag routes later presses to the free
            // branch. Example: 55 coins becomes 15.
            hintSlide.gameObject.SetActive(true);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveElevenLevelHint1State(1);
        }

        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }

    }

    public void Hint2btn()
    {
        // Costs 60 and does not require hint 1; owned or just bought, the slide opens by animation
        // and the buy button is hidden.
        if (DataManger.isElevenLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveElevenLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }

    }

    public void AddHintTextInputField()
    {
        // Each press puts the digit that position needs for 3254 into the first empty field for 40
        // coins. With all four filled nothing is charged, and digits already typed are kept, so
        // the result can still be wrong.
        if (DataManger.GetCoins() >= 40)
        {

            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "3";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "2";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "5";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "4";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }
    }

    public void ClearFields()
    {
        // Emptying input_4 fires its listener, which returns early on the empty field.
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
    }

    IEnumerator ActivationRoutine()
    {
        // Shows the wrong-answer panel for one second, then empties all four fields for a new
        // attempt.
        yield return new WaitForSeconds(0);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();

    }

    IEnumerator ActivationRoutines()
    {
        // After a correct code: 1 s, then keypad hidden, door trigger and sound; 2 s more,
        // level-clear panel; 1 s more, play panel shown and progress saved.
        yield return new WaitForSeconds(1);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();
        yield return new WaitForSeconds(2);
        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);
        DataManger.SaveCurrentLevel(12);
        // The clear flag is read before it is saved below, so the 10 coins are paid only on the
        // first clear. Example: 50 coins becomes 60; a later clear adds nothing.
        if (!DataManger.isElevenLevelClear())
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else
        {

        }
        DataManger.saveElevenLevelClear();
    }

    /// <summary>
    /// ToggleSound runs first so updateIcon reads the Muted value after the toggle.
    /// </summary>
    public void muteBackgroundMusic()
    {
        // Toggle sound in the background music script
        background_Music.ToggleSound();

        // Update the button icon based on the mute state
        updateIcon();
    }
    public void updateIcon()
    {
        // Muted defaults to 0 when never stored; 0 shows the on icon, any other value the off
        // icon.
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            // Switch to the "on" icon
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }
        else
        {
            // Switch to the "off" icon
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;
        }

    }
}
