/*
 * Runs a nine-letter password puzzle level in which keypad buttons type letters into nine input
 * fields in order. Once the ninth field is filled, the joined word is compared with the answer. A
 * correct word opens the door, shows the level-clear screen and saves progress. A wrong word
 * flashes a panel and wipes every field. Coins kept by DataManger pay for hints, for revealed
 * letters and for removing keypad buttons, and panels opened over the level close when the player
 * clicks outside them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class level38 : MonoBehaviour
{
    /// <summary>
    /// Found in Start; muteBackgroundMusic calls its ToggleSound.
    /// </summary>
    Dont_kil_background_music background_Music;
    private int sceneIndex;
    /// <summary>
    /// The nine answer slots, filled strictly from input_1 to input_9; only input_9 has a change
    /// listener, so only filling the last slot starts a check.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4, input_5, input_6, input_7, input_8, input_9;

    public Button btn1,btn2,btn3,btn4,btn5,btn6,btn7,btn8,btn9,btn0;

    /// <summary>
    /// Each keypad button types whatever its label text shows, so the letter a button enters is set
    /// by its Text component.
    /// </summary>
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text,coin_text;
    string inputValue;
    /// <summary>
    /// passPopUP_Obj, PausePanelObj, hintPanelObj and adCoinPanelObj are the panels that Update
    /// closes on a click outside them.
    /// </summary>
    public GameObject passPopUP_Obj, levelClearObj, PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj;
    public Animator animator, passwordPad_animator,pausePad_animator;
    public AudioClip btn_click_audioClip, door_audio_clip, level_clear_audioClip,wrong_answer_audioClip;
    public AudioSource btn_audioSource, door_audio_source, level_clear_audioSource, wrong_answer_audioSource;
    public Button musicToggleButton;
    public Sprite music_on_sprite, music_off_sprite;
    public GameObject hintSlide,hint2Slide;
    public Animator slidePanel_animator, slidehint2_animator;
    public Button hint_btn1,hint2_btn;
    public Image d_active_img;
    public GameObject active_play_panel, bomb_deactivate;

    // Start is called before the first frame update
    void Start()
    {
        // Each Play() call later in the class plays the clip that Start assigns to that source
        // here.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // The check listens only to the last field, so typing into slots 1 to 8 never runs it.
        input_9.onValueChanged.AddListener (delegate {
        ValueChangeCheck ();
        });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();
    }
    void SubmitName (string arg0)
    {
        Debug.Log (arg0);
    }
    public void BombPressed()
    {
        // Removes keypad buttons in a fixed order, btn8 first and then btn0, for 40 coins each.
        // Only the btn0 removal also shows bomb_deactivate. If the button due next can't be paid
        // for, or both are already gone, the ad-coin panel opens and the password pop-up is
        // hidden. For example, with 50 coins and btn8 active, btn8 disappears and 10 coins remain.
        if (btn8.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn8.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if(btn0.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn0.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            bomb_deactivate.SetActive(true);
        }
        else
        {
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }
    public void ButtonOneClick()
    {
        // All ten keypad handlers follow this pattern: read the label, put it in the next empty
        // slot, then play the click sound.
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
        // Puts the letter into the first empty slot, scanning from 1 to 9. When all nine are full
        // the letter is dropped without notice.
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
    public void ValueChangeCheck()
    {
        // The listener also runs when input_9 is emptied, by EraseTextInputField or ClearFields;
        // an empty ninth slot returns without a check, so erasing never counts as a wrong answer.
        if (input_9.text.ToString().Equals(string.Empty))
        {
        }
        else
        {
            string first_letter = input_1.text.ToString();
            string second_letter = input_2.text.ToString();
            string third_letter = input_3.text.ToString();
            string fourth_letter = input_4.text.ToString();
            string fifth_letter = input_5.text.ToString();
            string sixth_letter = input_6.text.ToString();
            string seven_letter = input_7.text.ToString();
            string eighth_letter = input_8.text.ToString();
            string ninth_letter = input_9.text.ToString();
            // Joins the slots in order. A slot that holds more than one character changes the
            // length, so the match needs exactly these nine single letters.
            string finalWord = first_letter + second_letter + third_letter + fourth_letter + fifth_letter + sixth_letter + seven_letter+ eighth_letter + ninth_letter;

            // The match is ordinal and case-sensitive, so lowercase input counts as wrong.
            if (finalWord == "STEAMBOAT")
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // The wrong-answer routine later clears all fields, which empties input_9 and runs
                // this method again without effect.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
    }
    void Update()
    {
        // Escape (the Android back key) leaves for the Home scene at any point, even during the
        // door routines.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // Refreshes the coin label every frame, so it follows balance changes made anywhere, not
        // only the explicit updates in this class.
        coin_text.text = DataManger.GetCoins().ToString();
    }
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    public void CurrentScreen()
    {
        SceneManager.LoadScene("level38");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen5");
        btn_audioSource.Play();
    }
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level39");
        btn_audioSource. Play();
    }
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }
    /// <summary>
    /// Backspace behaviour: clears the last filled slot, checking from input_9 down to input_1, and
    /// does nothing when all slots are empty.
    /// </summary>
    public void EraseTextInputField()
    {
        // Example: with slots 1 to 4 filled, checks 9, 8, 7, 6 and 5 find them empty, so input_4
        // is cleared.
        if (input_9.text.ToString().Equals(string.Empty))
        {
            if (input_8.text.ToString().Equals(string.Empty))
            {
                if (input_7.text.ToString().Equals(string.Empty))
                {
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
                else
                {
                    input_7.text = string.Empty;
                }
            }
            else
            {
                input_8.text = string.Empty;
            }
        }
        else
        {
            input_9.text = string.Empty;
        }
    }

    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }
    public void PasswordPopUpAnimation_close()
    {
        // Any exception from the trigger call is caught and thrown away, so a close request never
        // stops the caller.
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
    /// <summary>
    /// Hides the password panel. HideIfClickedOutside only fires the close trigger, so the panel
    /// stays active until this runs.
    /// </summary>
    public void passwordCloseAnimationCompleted()
    {
        passPopUP_Obj.gameObject.SetActive(false);
    }
    /// <summary>
    /// Does for the pause panel what passwordCloseAnimationCompleted does for the password panel.
    /// </summary>
    public void pauseCloseAnimationCompleted()
    {
        PausePanelObj.gameObject.SetActive(false);
    }
    public void OpenPausePanelAnimation()
    {
        pausePad_animator.SetTrigger("open_pause");
    }
    void HideIfClickedOutside(GameObject panel)
    {
        // GetMouseButton is true on every frame the button is held, not just the press frame. The
        // check therefore repeats while the press lasts; for the password and pause panels it
        // re-fires the close trigger until the panel is deactivated.
        if (Input.GetMouseButton(0) && panel.activeSelf &&
                !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
            // Password and pause panels close through their animators; hint and ad-coin panels are
            // deactivated at once.
            if (panel.Equals(passPopUP_Obj))
            {
                PasswordPopUpAnimation_close();
            }
            else if (panel.Equals(PausePanelObj))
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
    public void Hintbtn()
    {
        // A bought hint stays bought, so later presses show it again for free. When the second
        // hint has also been bought, its slide is shown too and its purchase button is hidden.
        if (DataManger.isThirtyeightLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if(DataManger.isThirtyeightLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }
        }
        else if (DataManger.GetCoins() >= 40 )
        {
            hintSlide.gameObject.SetActive(true);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirtyeightLevelHint1State(1);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }
    public void Hint2btn()
    {
        // The second hint costs 60 coins. Once bought, or already owned, its button is hidden and
        // the slide opens through its animator trigger.
        if (DataManger.isThirtyeightLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >=60 )
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirtyeightLevelHint2State(1);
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
        // Reveals the correct letter for the first empty slot for 40 coins, whatever letters fill
        // the earlier slots. If all nine slots are full, nothing is charged and nothing changes.
        // Filling input_9 this way starts the answer check.
        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "S";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "T";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "E";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "A";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "M";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "B";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty))
            {
                input_7.text = "O";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_8.text.ToString().Equals(string.Empty))
            {
                input_8.text = "A";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_9.text.ToString().Equals(string.Empty))
            {
                input_9.text = "T";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
        }
        else
        {
            // With fewer than 40 coins the ad-coin panel opens in place of the password pop-up.
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }

    }
    public void ClearFields()
    {
        // Emptying the slots in order leaves input_9 empty, so its listener does not run a check.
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

    IEnumerator ActivationRoutine()
    {
        // A zero wait still pauses for one frame before the wrong-answer panel appears.
        yield return new WaitForSeconds(0f);
        wrongAnswerPanelObj.SetActive(true);
        // The panel shows for one second before it hides and the slots are emptied for another
        // try.
        yield return new WaitForSeconds(1f);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();
    }
    /// <summary>
    /// Success sequence: one second after the match the pop-up closes and the door opens with its
    /// sound; two seconds later the level-clear screen appears; one more second later the play
    /// panel is shown and progress is saved.
    /// </summary>
    IEnumerator ActivationRoutines()
    {
        yield return new WaitForSeconds(1f);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();
        yield return new WaitForSeconds(2f);
        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);
        // Saves 39 as the current level, which unlocks the next level.
        DataManger.SaveCurrentLevel(39);
        // The 5-coin reward is paid only on the first clear. This check must run before
        // saveThirtyeightLevelClear below, or it would never pay.
        if (DataManger.isThirtyeightLevelClear())
        {

        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveThirtyeightLevelClear();  
    }
    public void muteBackgroundMusic()
    {
        // The icon is refreshed after the toggle so it matches the stored mute state.
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
        // A missing "Muted" key counts as 0, so music shows as on by default; any value other than
        // 0 shows the muted sprite.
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
