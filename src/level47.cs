/*
 * Runs a level where the player taps keypad buttons whose labels fill nine single-character input
 * fields from left to right. When the ninth field gets text, its change listener joins all nine
 * and compares the result with a fixed word. A match starts a timed routine that opens the door,
 * shows the clear panel, saves 48 as the current level and pays a one-time reward. A mismatch
 * flashes a wrong-answer panel and empties the fields. Coins read and written through DataManger
 * pay for hiding keypad buttons, buying two hint slides and revealing letters, while Update closes
 * pop-ups on outside clicks and refreshes the coin label every frame.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class level47 : MonoBehaviour
{
    /// <summary>
    /// Found by type in Start; muteBackgroundMusic calls ToggleSound on it, so the scene must
    /// contain a Dont_kil_background_music object or the lookup yields null.
    /// </summary>
    Dont_kil_background_music background_Music;
    private int sceneIndex;
    /// <summary>
    /// The slots are filled in order 1 to 9 by CheckEmptyField and AddHintTextInputField and
    /// emptied in reverse by EraseTextInputField, so while only these methods write them the filled
    /// slots form an unbroken run starting at input_1.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4, input_5, input_6, input_7, input_8, input_9;
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;
    /// <summary>
    /// Each keypad handler sends its own label's text rather than a fixed character, so the labels
    /// set in the scene decide what lands in the slots.
    /// </summary>
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text, coin_text;
    /// <summary>
    /// Holds only the last keypad character; each click overwrites it and passes it straight to
    /// CheckEmptyField.
    /// </summary>
    private string inputValue;
    public GameObject passPopUP_Obj, levelClearObj, PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj;
    public Animator animator, passwordPad_animator, pausePad_animator;
    public AudioClip btn_click_audioClip, door_audio_clip, level_clear_audioClip, wrong_answer_audioClip;
    public AudioSource btn_audioSource, door_audio_source, level_clear_audioSource, wrong_answer_audioSource;
    public Button musicToggleButton;
    public Sprite music_on_sprite, music_off_sprite;
    public GameObject hintSlide, hint2Slide;
    public Animator slidePanel_animator, slidehint2_animator;
    public Button hint_btn1, hint2_btn;
    public Image d_active_img;
    public GameObject active_play_panel, bomb_deactivate;

    // Start is called before the first frame update
    void Start()
    {
       
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only input_9 is watched, so the password check runs when the last slot changes; because
        // setting InputField.text raises onValueChanged, this includes the slot being filled by
        // code or emptied by EraseTextInputField or ClearFields.
        input_9.onValueChanged.AddListener((value) => {
            ValueChangeCheck();
        });

        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = (DataManger.GetCoins()).ToString();
    }

    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    /// <summary>
    /// Hides keypad buttons for 40 coins each: btn6 first, then btn9, which also shows
    /// bomb_deactivate. Example: 100 coins, first press hides btn6 (60 left), second hides btn9 (20
    /// left), third opens the ad-coin panel and closes the pad. The ad panel also opens once both
    /// buttons are hidden, whatever the balance.
    /// </summary>
    public void BombPressed()
    {
        if (btn6.IsActive() == true && DataManger.GetCoins() >= 40)
        {
            btn6.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = (DataManger.GetCoins()).ToString();
        }
        else if (btn9.IsActive() == true && DataManger.GetCoins() >= 40)
        {
            btn9.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = (DataManger.GetCoins()).ToString();
            bomb_deactivate.SetActive(true);
        }
        else
        {
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }

    /// <summary>
    /// All ten digit handlers share this pattern: read the button's label, drop it into the first
    /// empty slot, then play the click sound.
    /// </summary>
    public void ButtonOneClick()
    {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    /// <summary>
    /// Shows the clear panel with its sound; ActivationRoutines also activates levelClearObj on its
    /// own timer, so either path makes it visible.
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
    /// Scans slots 1 to 9 and writes into the first empty one only. When all nine are filled the
    /// call changes nothing, so extra key presses are dropped, for example during the second the
    /// wrong-answer panel is shown. Writing slot 9 fires its listener and thus the password check
    /// at once.
    /// </summary>
    public void CheckEmptyField(string check_field)
    {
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
            input_4.text = check_field;
        }
        else if (input_5.text.ToString().Equals(string.Empty))
        {
            input_5.text = check_field;
        }
        else if (input_6.text.ToString().Equals(string.Empty))
        {
            input_6.text = check_field;
        }
        else if (input_7.text.ToString().Equals(string.Empty))
        {
            input_7.text = check_field;
        }
        else if (input_8.text.ToString().Equals(string.Empty))
        {
            input_8.text = check_field;
        }
        else if (input_9.text.ToString().Equals(string.Empty))
        {
            input_9.text = check_field;

        }
    }

    /// <summary>
    /// Joins the nine slots in order and compares the exact, case-sensitive string. Example: slots
    /// S, W, O, R, D, F, I, S, H give "SWORDFISH" and start ActivationRoutines; any other nine
    /// characters start ActivationRoutine, play the wrong-answer sound and vibrate the handheld
    /// device.
    /// </summary>
    public void ValueChangeCheck()
    {
        // An empty ninth slot means the entry is incomplete or was just cleared, so nothing is
        // checked.
        if (input_9.text.ToString().Equals(string.Empty))
        {
            
        }
        else
        {
            string field_1 = input_1.text.ToString();
            string field_2 = input_2.text.ToString();
            string field_3 = input_3.text.ToString();
            string field_4 = input_4.text.ToString();
            string field_5 = input_5.text.ToString();
            string field_6 = input_6.text.ToString();
            string field_7 = input_7.text.ToString();
            string field_8 = input_8.text.ToString();
            string field_9 = input_9.text.ToString();
            string password = field_1 + field_2 + field_3 + field_4 + field_5 + field_6 + field_7 + field_8 + field_9;

            if (password == "SWORDFISH")
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // This routine clears every slot after one second; emptying input_9 re-enters this
                // method, which then stops at the empty check.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so Escape leaves for the Home scene from any state, even
        // mid-animation.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");

        }

        // Each of the four panels is tested every frame; inactive panels are skipped inside the
        // helper.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);

        // Rewritten every frame, so coin changes made anywhere appear without an explicit label
        // update.
        coin_text.text = (DataManger.GetCoins()).ToString();
    }

    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();

    }

    /// <summary>
    /// Reloads this level by scene name, which rebuilds the scene's objects and drops any typed
    /// letters.
    /// </summary>
    public void CurrentScreen()
    {
        SceneManager.LoadScene("level47");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen6");
        btn_audioSource.Play();
    }

    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level48");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Acts as backspace: scans slots 9 down to 1 and empties the last filled one. Example: slots 1
    /// to 4 filled, slot 4 is cleared. With every slot empty nothing changes.
    /// </summary>
    public void EraseTextInputField()
    {
        if(!input_9.text.ToString().Equals(string.Empty))
        {
            input_9.text = string.Empty;
        }
        else if(!input_8.text.ToString().Equals(string.Empty))
        {
            input_8.text = string.Empty;
        }
        else if(!input_7.text.ToString().Equals(string.Empty))
        {
            input_7.text = string.Empty;
        }
        else if (!input_6.text.ToString().Equals(string.Empty))
        {
            input_6.text = string.Empty;
        }
        else if (!input_5.text.ToString().Equals(string.Empty))
        {
            input_5.text = string.Empty;
        }
        else if (!input_4.text.ToString().Equals(string.Empty))
        {
            input_4.text = string.Empty;
        }
        else if (!input_3.text.ToString().Equals(string.Empty))
        {
            input_3.text = string.Empty;
        }
        else if (!input_2.text.ToString().Equals(string.Empty))
        {
            input_2.text = string.Empty;
        }
        else if (!input_1.text.ToString().Equals(string.Empty))
        {
            input_1.text = string.Empty;
        }

    }

    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }

    public void PasswordPopUpAnimation_close()
    {
        // Any exception from setting the trigger is caught and discarded, so a close started from
        // Update does not stop the rest of that frame's work.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }
        catch(Exception ex)
        {
            ex.Message.ToString();
        }
    }

    public void PausePopUpAnimation_close()
    {
        try
        {
            pausePad_animator.SetTrigger("close_pause");
        }
        catch(Exception ex)
        {
            ex.Message.ToString();
        }
    }

    /// <summary>
    /// Completes the close begun by the trigger; until this runs, passPopUP_Obj stays active, so
    /// HideIfClickedOutside keeps setting the close trigger on every frame the button is held
    /// outside it.
    /// </summary>
    public void passwordCloseAnimationCompleted()
    {
        passPopUP_Obj.gameObject.SetActive(false);
    }

    public void pauseCloseAnimationCompleted()
    {
        PausePanelObj.gameObject.SetActive(false);
    }

    public void OpenPausePanelAnimation()
    {
        pausePad_animator.SetTrigger("open_pause");
    }

    /// <summary>
    /// Acts on every frame the primary mouse button is held, not only the first, when the panel is
    /// active and the pointer lies outside its RectTransform as seen by Camera.main. The activeSelf
    /// test comes before GetComponent, so inactive panels are never measured. Password and pause
    /// panels get their close animation; hint and ad-coin panels are hidden at once.
    /// </summary>
    private void HideIfClickedOutside(GameObject panel)
    {
        if (Input.GetMouseButton(0) && panel.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
            if(panel.Equals(passPopUP_Obj))
            {
                PasswordPopUpAnimation_close();
            }
            else if(panel.Equals(PausePanelObj))
            {
                PausePopUpAnimation_close();
            }
            else if(panel.Equals(hintPanelObj))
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
    /// The first hint costs 40 coins once; the saved flag makes later presses free. Example: 50
    /// coins and no flag leaves 10 coins and saves the flag, and the next press reopens the slide
    /// at no cost. A saved second-hint flag also reveals that slide and hides its buy button.
    /// </summary>
    public void Hintbtn()
    {
        if (DataManger.isFourtysevenLevelHint1Acquire() == true)
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isFourtysevenLevelHint2Acquire() == true)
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
            hintSlide.gameObject.SetActive(true);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = (DataManger.GetCoins()).ToString();

            // Saved only after the deduction, so a press that cannot pay never marks the hint as
            // owned.
            DataManger.saveFourtysevenLevelHint1State(1);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }

    }

    /// <summary>
    /// Costs 60 coins once, tracked by its own flag; this method does not check whether the first
    /// hint was bought.
    /// </summary>
    public void Hint2btn()
    {
        if (DataManger.isFourtysevenLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = (DataManger.GetCoins()).ToString();
            DataManger.saveFourtysevenLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Reveals the correct letter for the first empty slot at 40 coins per letter. The letters
    /// follow the answer in order, so the result is right only when the earlier slots already hold
    /// correct letters. With all nine slots filled nothing is written or charged, and filling slot
    /// 9 triggers the password check like a key press.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "S";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = (DataManger.GetCoins()).ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "W";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = (DataManger.GetCoins()).ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "O";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = (DataManger.GetCoins()).ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "R";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = (DataManger.GetCoins()).ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "D";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = (DataManger.GetCoins()).ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "F";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = (DataManger.GetCoins()).ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty))
            {
                input_7.text = "I";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = (DataManger.GetCoins()).ToString();
            }
            else if (input_8.text.ToString().Equals(string.Empty))
            {
                input_8.text = "S";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = (DataManger.GetCoins()).ToString();
            }
            else if (input_9.text.ToString().Equals(string.Empty))
            {
                input_9.text = "H";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = (DataManger.GetCoins()).ToString();
            }
        }
        else
        {
            // Fewer than 40 coins swaps the password pad for the ad-coin panel instead of
            // revealing anything.
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Slot 9 is emptied last, and its change fires ValueChangeCheck, which returns at its empty
    /// check.
    /// </summary>
    public void ClearFields()
    {
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        input_6.text = string.Empty;
        input_7.text = string.Empty;
        input_8.text = string.Empty;
        input_9.text = string.Empty;
    }

    /// <summary>
    /// Shows the wrong-answer panel, hides it one second later and then empties every slot so the
    /// player starts the word again.
    /// </summary>
    IEnumerator ActivationRoutine()
    {
        yield return new WaitForSeconds(0);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();
    }

    /// <summary>
    /// Success timeline: after 1 second the pad closes, the door trigger fires and the door sound
    /// plays; 2 seconds later the clear panel shows; 1 second after that the image is disabled, the
    /// play panel appears and level 48 is saved as current, 4 seconds in all.
    /// </summary>
    IEnumerator ActivationRoutines()
    {
        yield return new WaitForSeconds(1);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();
        yield return new WaitForSeconds(2);
        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1);
        d_active_img.enabled = (false);
        active_play_panel.SetActive(true);
        DataManger.SaveCurrentLevel(48);
        // The 5-coin reward is paid only while the clear flag is unset; the flag is saved
        // afterwards, so replaying the level pays nothing more.
        if (DataManger.isFourtysevenLevelClear() == false)
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = (DataManger.GetCoins()).ToString();
        }
        else { }

        DataManger.saveFourtysevenLevelClear();
    }

    public void muteBackgroundMusic()
    {
        // Toggles the shared music object, then redraws the button from the stored mute value.
        background_Music.ToggleSound();
        updateIcon();
    }

    public void updateIcon()
    {
        // GetInt returns 0 when the "Muted" key is absent, so a fresh install shows the music-on
        // sprite; any non-zero value shows the off sprite.
        if (PlayerPrefs.GetInt("Muted") == 0)
        {
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }
        else
        {
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;
        }
    }


}
