/*
 * Runs a six-letter password puzzle scene. Keypad buttons write their label text into the first
 * empty of six input fields, and when the sixth field changes the six texts are joined and
 * compared with "PARENT". A match starts a timed coroutine that hides the pad, opens the door,
 * shows the clear screen, records level 29 as current and pays a 5-coin reward on the first clear
 * only. A mismatch flashes a wrong-answer panel for one second and then clears all fields. The
 * coin balance and bought hints are stored in DataManger, so the hints, letter reveals and bomb
 * each check and deduct coins there before redrawing coin_text, and Update also redraws coin_text
 * every frame, closes popups when the pointer is held outside them, and returns to Home on Escape.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class level28 : MonoBehaviour
{
    /// <summary>
    /// Found once in Start by type; muteBackgroundMusic calls ToggleSound on it, so it is null if
    /// the scene starts without such an object.
    /// </summary>
    private Dont_kil_background_music background_Music;
    int sceneIndex;


    /// <summary>
    /// The six letter slots are filled left to right by CheckEmptyField and AddHintTextInputField
    /// and emptied right to left by EraseTextInputField. Only input_6 has a change listener, so the
    /// password check runs when the last slot changes.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4, input_5, input_6;
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;

    /// <summary>
    /// Keypad labels. A click copies a label's current text rather than a fixed value into the next
    /// slot, so whatever a label shows is what gets compared with the password.
    /// </summary>
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text, coin_text;

    /// <summary>
    /// Holds the most recently pressed label and is only passed straight on to CheckEmptyField.
    /// </summary>
    private string inputValue;
    public GameObject passPopUP_Obj,levelClearObj,PausePanelObj,hintPanelObj,adCoinPanelObj,wrongAnswerPanelObj;
    public Animator animator,passwordPad_animator,pausePad_animator;

    public AudioClip btn_click_audioClip,door_audio_clip,level_clear_audioClip,wrong_answer_audioClip;
    public AudioSource btn_audioSource,door_audio_source,level_clear_audioSource,wrong_answer_audioSource;
    public Button musicToggleButton;
    public Sprite music_on_sprite;
    public Sprite music_off_sprite;
    public GameObject hintSlide,hint2Slide;
    public Animator slidePanel_animator,slidehint2_animator;
    public Button hint_btn1,hint2_btn;
    public Image d_active_img;
    public GameObject active_play_panel;
    public GameObject bomb_deactivate;

    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // With the listener only on the last slot, the password is checked the moment the sixth
        // letter arrives. Clearing that slot also fires it, and ValueChangeCheck ignores that case
        // because the text is then empty.
        input_6.onValueChanged.AddListener(a => ValueChangeCheck());

        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        coin_text.text = DataManger.GetCoins().ToString();
    }

    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    public void BombPressed()
    {
        // Each use removes two keypad buttons for 40 coins. The first pair is btn3 and btn6, and a
        // press reaches btn7 and btn9 (which also shows bomb_deactivate) only once the first pair
        // is hidden. Example: with 50 coins the first press hides 3 and 6 and leaves 10, and the
        // next press fails the 40-coin test and opens the coin panel. Once both pairs are gone,
        // every press lands in the last branch whatever the balance.
        if (btn3.IsActive() && btn6.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn3.gameObject.SetActive(false);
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
            // The password pad is hidden while the coin panel is shown.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }

    #region OnButtonClick

    public void ButtonOneClick()
    {
        // Every ButtonXClick copies its label, places it in the first empty slot and then plays
        // the click sound. Setting input_6's text fires its listener at once, so a sixth letter
        // starts the password check before the sound plays.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();    
    }

    public void onDoorOpenAnimationFinished()
    {
        // Shows the clear screen and plays its sound. ActivationRoutines also turns levelClearObj
        // on by its own timer.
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
        // Writes into the first empty slot, scanning input_1 to input_6. When all six hold text
        // the value is dropped, so presses after a full entry change nothing. Example: with "P"
        // and "A" filled, the next key goes into input_3.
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
    }

    #endregion

    #region onValueChange

    public void ValueChangeCheck()
    {
        // An empty last slot comes from a clear or an erase, not a finished entry, so nothing is
        // compared.
        if (input_6.text.ToString().Equals(string.Empty))
        {
            // No changes are required
        }
        else
        {
            string field_1, field_2, field_3, field_4, field_5, field_6;
            field_1 = input_1.text.ToString();
            field_2 = input_2.text.ToString();
            field_3 = input_3.text.ToString();
            field_4 = input_4.text.ToString();
            field_5 = input_5.text.ToString();
            field_6 = input_6.text.ToString();
            // The slots are joined in order with no separator, and == is an exact, case-sensitive
            // comparison, so "parent" does not match.
            string password = field_1 + field_2 + field_3 + field_4 + field_5 + field_6;

            if (password == "PARENT")
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // The wrong-answer routine clears all slots after its one-second display, while
                // the sound and vibration below start immediately.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();

            }
        }
    }
    #endregion

    void Update()
    {
        // Escape leaves for the Home scene from any state of the level, including open popups.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }

        // These checks run every frame, so a panel is dismissed on any frame the button is held
        // outside it, not only on the frame the press begins.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // The balance is re-read every frame, so the label follows any change to the stored coins.
        coin_text.text = DataManger.GetCoins().ToString();


    }

    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        // Reloading this level by name resets all slots, coroutines and popups to the scene's
        // starting state.
        SceneManager.LoadScene("level28");
        btn_audioSource.Play();
    }
    
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen4");
        btn_audioSource.Play();
    }

    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level29");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    public void EraseTextInputField()
    {
        // Acts as backspace: it clears only the rightmost filled slot, checking input_6 down to
        // input_1, and does nothing when all are empty. Example: with "P", "A", "R" filled, only
        // input_3 is cleared.
        if (input_6.text.ToString().Equals(string.Empty))
        {
            if (input_5.text.ToString().Equals(string.Empty))
            {
                if (input_4.text.ToString().Equals(string.Empty))
                {
                    if (input_3.text.ToString().Equals(string.Empty))
                    {
                        if (input_2.text.ToString().Equals(string.Empty))
                        {
                            if (input_1.text.ToString().Equals(string.Empty))
                            {
                                //nothing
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
            else
            {
                input_5.text = string.Empty;
            }
        }
        else
        {
            input_6.text = string.Empty;
        }
    }

    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }

    public void PasswordPopUpAnimation_close()
    {
        // Any exception from SetTrigger is caught and its message discarded, so Update continues
        // on to check the remaining panels.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }
        catch (Exception error)
        {
            error.Message.ToString();
        }
 

    }

    public void PausePopUpAnimation_close()
    {
        try
        {
            pausePad_animator.SetTrigger("close_pause");
        }
        catch (Exception error)
        {
            error.Message.ToString();
        }

    }

    public void passwordCloseAnimationCompleted()
    {
        // Deactivates the pad separately from the close trigger; the trigger by itself only starts
        // the animation.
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

    private void HideIfClickedOutside(GameObject panel)
    {
        // Needs the button held, the panel active and the pointer outside its RectTransform as
        // seen from Camera.main. The two animated popups are closed through their animation
        // triggers, while the hint and coin panels are switched off at once.
        if (Input.GetMouseButton(0) &&
              panel.activeSelf &&
              !RectTransformUtility.RectangleContainsScreenPoint(
                panel.GetComponent<RectTransform>(),
                  Input.mousePosition,
                  Camera.main)
            )
        {
            if (panel.Equals(passPopUP_Obj))
            {
                PasswordPopUpAnimation_close();
            }else if (panel.Equals(PausePanelObj))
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

    public void Hintbtn()
    {
        // The first hint costs 40 coins once, and its stored flag makes later presses reopen the
        // slide free. If hint 2 is also stored, its slide is shown and its button hidden.
        if (DataManger.isTwentyeightLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);

            if (DataManger.isTwentyeightLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }
            else
            {

            }
        }
        else
        {

            // Example: 100 coins with no stored flag become 60, and the flag is set so that the
            // hint is never charged again.
            if (DataManger.GetCoins() >= 40)
            {
                hintSlide.gameObject.SetActive(true);
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
                DataManger.saveTwentyeightLevelHint1State(1);
            }
            else
            {
                adCoinPanelObj.gameObject.SetActive(true);
                hintPanelObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Costs 60 coins once: with the stored hint 2 flag it opens its slide again for nothing. Its
    /// button is hidden after buying.
    /// </summary>
    public void Hint2btn()
    {
        if (DataManger.isTwentyeightLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveTwentyeightLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            // With too few coins, the hint panel is swapped for the coin panel, as in Hintbtn.
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    public void AddHintTextInputField()
    {
        // Each call reveals the correct letter of "PARENT" for the first empty slot at 40 coins,
        // whatever the earlier slots hold. Example: with input_1 holding "X" and input_2 empty, it
        // writes "A" into input_2. Filling input_6 triggers the password check, and with all six
        // slots full nothing is written or charged.
        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "P";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "A";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "R";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "E";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "N";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "T";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }
        }
        else
        {
            // Too few coins swaps the password pad for the coin panel.
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }
    }

    public void ClearFields()
    {
        // Emptying input_6 fires its listener, which returns without comparing because the slot is
        // empty.
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        input_6.text = string.Empty;
    }

    private IEnumerator ActivationRoutine()
    {
        // A zero-second wait still defers the panel until a later frame, after ValueChangeCheck
        // has started the sound and vibration.
        yield return new WaitForSeconds(0);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();
    }
    private IEnumerator ActivationRoutines()
    {
        // After 1 s the pad hides and the door trigger and sound start, 2 s later the clear screen
        // shows, and 1 s after that the play panel opens and level 29 is saved as current, about 4
        // s in all.
        yield return new WaitForSeconds(1);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();
        yield return new WaitForSeconds(2);
        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);
        DataManger.SaveCurrentLevel(29);

        // The clear flag is read before saveTwentyEightLevelClear sets it, so the reward is paid
        // only on the first clear. Example: 100 coins become 105 the first time and stay at 100 on
        // a replay.
        if (DataManger.isTwentyEightLevelClear())
        {
            // Nothing will happen
        }
        else
        {
           DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }

        DataManger.saveTwentyEightLevelClear();
        

    }


    public void muteBackgroundMusic()
    {
        // The icon is redrawn right after the toggle, so it reads the Muted pref as it stands
        // after ToggleSound returns.
        background_Music.ToggleSound();
        updateIcon();

    }

    public void updateIcon()
    {
        // Muted defaults to 0, so the on sprite shows when no value has been saved.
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
