/*
 * Runs a seven-letter password puzzle level: digit-style keypad buttons copy their label text into
 * the first empty of seven input fields, and filling the seventh field fires a check of the joined
 * text against the answer. Coins stored through DataManger pay for removing keypad buttons, buying
 * hint slides and revealing answer letters, and the ad-coin panel opens when the balance is too
 * low. A correct answer runs a timed coroutine that opens the door, shows the level-clear panel,
 * unlocks the next level and pays a one-time reward. A wrong answer flashes a panel, vibrates and
 * clears all fields. Each frame, Update closes pop-ups on a click outside them and refreshes the
 * coin label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class level17 : MonoBehaviour
{
    /// <summary>
    /// Located once in Start; the mute button relies on it to toggle the music.
    /// </summary>
    private Dont_kil_background_music background_Music;

    int sceneIndex;

    //declaring the inputField to get the input
    public InputField input_1, input_2, input_3, input_4, input_5, input_6, input_7;

    public Button btn1,btn2,btn3,btn4,btn5,btn6,btn7,btn8,btn9,btn0;

    //declaring the string, in which we are going to store the button text.
    public Text btn1_text,btn2_text,btn3_text,btn4_text,btn5_text,btn6_text,btn7_text,btn8_text,btn9_text,btn0_text,coin_text;

    private string inputValue;

    /// <summary>
    /// Of these pop-ups, the password and pause panels close through animator triggers, while the
    /// hint, ad-coin, key and hole panels are simply deactivated when clicked outside.
    /// </summary>
    public GameObject passPopUP_Obj,levelClearObj,PausePanelObj,hintPanelObj,adCoinPanelObj,wrongAnswerPanelObj,keyPanelObj,holePanelObj;

    public Animator animator,passwordPad_animator,pausePad_animator;

    public AudioClip btn_click_audioClip,door_audio_clip,level_clear_audioClip,wrong_answer_audioClip;

    public AudioSource btn_audioSource,door_audio_source,level_clear_audioSource,wrong_answer_audioSource;

    //music variables
    public Button musicToggleButton;
    public Sprite music_on_sprite, music_off_sprite;

    public GameObject hintSlide,hint2Slide;
    public Animator slidePanel_animator,slidehint2_animator;

    public Button hint_btn1,hint2_btn,bomb_Btn;

    public Image d_active_img;

    public GameObject active_play_panel,bomb_deactivate;

    // Start is called before the first frame update
    void Start()
    {
        // Clips are bound to their sources here, before any handler can call Play on them.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        //this is going to add triggering action to the inputField for every char thriger.
        input_7.onValueChanged.AddListener(delegate { ValueChangeCheck(); });

        //getting the index of current scene.
        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        coin_text.text = DataManger.GetCoins().ToString();
    }
    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    public void BombPressed()
    {
        // Each press removes one pair of keypad buttons for 40 coins: btn1 and btn6 first, then
        // btn7 and btn9. If both pairs are already hidden, or the balance is under 40, the ad-coin
        // panel opens instead and the password pop-up is hidden.
        if (btn1.IsActive() && btn6.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn1.gameObject.SetActive(false);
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
            // The second pair is the last one this method removes, so a marker object is shown at
            // that point.
            bomb_deactivate.SetActive(true);
        }

        else
        {
            //Show PopUPCoin to watch Ads to Earn Coins.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }

    /// <summary>
    /// Each keypad handler reads its button's current label rather than a fixed character, so the
    /// keypad's text decides which character is entered.
    /// </summary>
    public void ButtonOneClick()
    {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    /// <summary>
    /// Shows the level-clear panel and plays its sound; the coroutine for a correct answer also
    /// activates that panel on its own after its delays.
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
    /// Writes the character into the first empty field, scanning from field 1 to field 7. With
    /// fields "K" and "E" filled, the next character goes into field 3. When all seven are full the
    /// character is dropped. Filling field 7 raises its onValueChanged event and so starts the
    /// answer check.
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

    }

    /// <summary>
    /// Called on every change of field 7, including when it is cleared; the empty case does
    /// nothing, so erasing or resetting never counts as a wrong guess.
    /// </summary>
    public void ValueChangeCheck()
    {
        if(input_7.text.ToString().Equals(string.Empty)) {

        }
        else
        {
            string letter1, letter2, letter3, letter4, letter5, letter6, letter7;

            //Args need to check the string in the inputField.
            //Assigning the value of input fields
            letter1 = input_1.text.ToString();
            letter2 = input_2.text.ToString();
            letter3 = input_3.text.ToString();
            letter4 = input_4.text.ToString();
            letter5 = input_5.text.ToString();
            letter6 = input_6.text.ToString();
            letter7 = input_7.text.ToString();

            //String concatenation
            string set_string = letter1 + letter2 + letter3 + letter4 + letter5 + letter6 +letter7;

            // The comparison is case-sensitive and exact; "keyhole" or a field holding two
            // characters counts as wrong.
            if (set_string.Equals("KEYHOLE"))
            {
                StartCoroutine(ActivationRoutines());
            }
              
            else
            {
                // The wrong-answer coroutine later clears every field, which changes field 7 back
                // to empty and re-enters this method harmlessly.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                //Vibrate The device Whenever Wrong Input Field Value is typed.
                Handheld.Vibrate();
            }

        }
    }

    // Update is called once per frame
    void Update()
    {
        // Escape returns to the Home scene at any point, including during the door coroutine.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }

        // Every panel is checked each frame; a panel that is inactive passes the check without
        // effect.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        HideIfClickedOutside(keyPanelObj);
        HideIfClickedOutside(holePanelObj);

        // The label is rewritten every frame, so changes to the coin balance show up here within
        // one frame.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        // Reloads this level by name, which restarts the puzzle with empty fields.
        SceneManager.LoadScene("level17");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen2");
        btn_audioSource.Play();
    }

    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level18");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Clears only the last non-empty field, searching backward from field 7. If fields 1 to 3 hold
    /// letters, field 3 is emptied. With every field empty nothing changes. A gap is not filled:
    /// with fields 1 and 3 set, field 3 is cleared first.
    /// </summary>
    public void EraseTextInputField()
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

    //This function lets the open pop up animation.
    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }

    //This function lets the Close pop up animation.
    public void PasswordPopUpAnimation_close()
    {
        // Any exception raised while setting the trigger is caught and its message discarded, so
        // the caller carries on.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }
        catch (System.Exception e)
        {
            e.Message.ToString();
        }
    }

    //This function lets the Close Pause pop up animation.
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

    //Resetting the popuptoInactive once animation finished.
    public void passwordCloseAnimationCompleted()
    {
        // The close trigger only plays an animation; this call is what deactivates the pop-up.
        // While it stays active, HideIfClickedOutside sends the close trigger again on every frame
        // the mouse stays held outside it.
        passPopUP_Obj.gameObject.SetActive(false);
    }

    //Resetting the popuptoInactive once animation finished.
    public void pauseCloseAnimationCompleted()
    {
        PausePanelObj.gameObject.SetActive(false);
    }

    //Pausepopup animation..
    public void OpenPausePanelAnimation()
    {
        pausePad_animator.SetTrigger("open_pause");
    }

    //hide the panel when clickout other than panel
    void HideIfClickedOutside(GameObject panel)
    {
        // GetMouseButton is true on every frame the button is held, not just the first one. The
        // hit test uses the main camera, and a click inside the panel's rect leaves it open.
        if (Input.GetMouseButton(0) && panel.activeSelf &&
            !RectTransformUtility.RectangleContainsScreenPoint(
                panel.GetComponent<RectTransform>(),
                Input.mousePosition,
               Camera.main))
        {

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
            else if(panel.Equals(adCoinPanelObj))
            {
                panel.SetActive(false);
            }
            else if (panel.Equals(keyPanelObj))
            {
                panel.SetActive(false);
            }
            else if (panel.Equals(holePanelObj))
            {
                panel.SetActive(false);
            }
        }
    }

    //access to hint
    public void Hintbtn()
    {
        // Hint 1, once bought, is stored, so later presses show its slide for free; if hint 2 was
        // also bought, its slide shows too and its purchase button is hidden.
        if (DataManger.isSeventeenLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);

            if(DataManger.isSeventeenLevelHint2Acquire())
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
            // First purchase of hint 1 costs 40 coins and saves the purchase so it is not charged
            // again.
            hintSlide.gameObject.SetActive(true);

            DataManger.SaveCoins(DataManger.GetCoins() - 40);

            coin_text.text = DataManger.GetCoins().ToString();

            DataManger.saveSeventeenLevelHint1State(1);
        }
        else
        {
            // With hint 1 not bought and fewer than 40 coins, the hint panel is swapped for the
            // ad-coin panel.
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    public void Hint2btn()
    {
        // Hint 2 costs 60 coins on first purchase; once saved, later presses replay the slide for
        // free and the buy button is hidden.
        if (DataManger.isSeventeenLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveSeventeenLevelHint2State(1);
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
        // Reveals the correct letter for the first empty field for 40 coins each, whatever the
        // earlier fields contain. If all seven fields are full and the balance is at least 40,
        // nothing is charged or changed. Revealing the last letter fills field 7 and so triggers
        // the answer check.
        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "K";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "E";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "Y";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "H";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "O";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "L";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty))
            {
                input_7.text = "E";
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
        // Setting field 7 to empty fires its change listener, which ignores an empty field.
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        input_6.text = string.Empty;
        input_7.text = string.Empty;
    }

    /// <summary>
    /// Flashes the wrong-answer panel for one second, then clears all seven fields so the player
    /// starts over.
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
    /// Sequence after a correct answer: wait 1 s, hide the pop-up and start the door animation and
    /// sound, wait 2 s, show level clear, wait 1 s, then enable the play panel. Level 18 is saved
    /// as the current level on each clear.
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

        d_active_img.enabled = false;
        active_play_panel.SetActive(true);

        DataManger.SaveCurrentLevel(18);

        // The 10-coin reward is paid only if this level was not already marked clear; marking it
        // afterward stops a replay from paying again.
        if (DataManger.isSeventeenLevelClear())
        {

        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10);
            coin_text.text = DataManger.GetCoins().ToString();
        }

        DataManger.saveSeventeenLevelClear();
    }

    public void muteBackgroundMusic()
    {
        // The icon is refreshed after the toggle so that it reads the Muted preference as it
        // stands once the toggle returns.
        background_Music.ToggleSound();
        updateIcon();
    }

    //update the icon according to the playerpreference.
    public void updateIcon()
    {
        // A missing Muted key counts as 0, so the music-on sprite is shown by default; any other
        // value shows the off sprite.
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
