/*
 * Runs a nine-letter password puzzle level: on-screen letter buttons fill nine input fields from
 * left to right, an erase button clears them from right to left, and filling the ninth field
 * triggers a check of the joined letters. A correct word opens a door through a timed coroutine,
 * shows the level-clear panel, records the next level and grants a one-time coin bonus. A wrong
 * word flashes a panel, plays a sound, vibrates and clears the fields. Coins read and saved
 * through DataManger pay for removing buttons, revealing letters and two hints, and a shortage
 * opens the ad-coin panel instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class level20 : MonoBehaviour
{
    /// <summary>
    /// Found once in Start; muteBackgroundMusic calls into it, so a scene without that component
    /// leaves this null.
    /// </summary>
    Dont_kil_background_music background_Music;

    int sceneIndex;

    /// <summary>
    /// The fields hold one letter each in password order, and CheckEmptyField, EraseTextInputField
    /// and AddHintTextInputField treat them as a stack filled from input_1 and emptied from
    /// input_9.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4, input_5, input_6, input_7, input_8, input_9;

    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;

    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text, coin_text;

    string inputValue;

    /// <summary>
    /// Popup panels; the first four are also closed by HideIfClickedOutside when a click lands
    /// outside them.
    /// </summary>
    public GameObject passPopUP_Obj, levelClearObj ,PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj;

    public Animator animator, passwordPad_animator, pausePad_animator;

    public AudioClip btn_click_audioClip, door_audio_clip, level_clear_audioClip, wrong_answer_audioClip;
    public AudioSource btn_audioSource, door_audio_source, level_clear_audioSource, wrong_answer_audioSource;

    public Button musicToggleButton;
    public Sprite music_on_sprite, music_off_sprite;

    public GameObject hintSlide, hint2Slide;
    public Animator slidePanel_animator, slidehint2_animator;

    public Button hint_btn1, hint2_btn, bomb_Btn;

    public Image d_active_img;

    public GameObject active_play_panel, bomb_deactivate;

    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        // Each AudioSource gets its clip once here, and every later Play() call relies on it.
        btn_audioSource.clip = btn_click_audioClip;

        door_audio_source.clip = door_audio_clip;

        level_clear_audioSource.clip = level_clear_audioClip;

        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only input_9 is watched: the shown fill methods write fields in order, so the ninth
        // becoming non-empty means all nine are filled. Clearing it also fires the listener, which
        // ValueChangeCheck ignores.
        input_9.onValueChanged.AddListener(a => { ValueChangeCheck(); }); // Check value changed

        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        // Initial coin label; Update rewrites it every frame afterwards.
        coin_text.text = DataManger.GetCoins().ToString();
    }



    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    public void BombPressed()
    {
        // Removes btn7 first and btn0 on the next press, 40 coins each, and needs strictly more
        // than 40 coins. With 100 coins: first press hides btn7 (60 left), second hides btn0 (20
        // left), third opens the ad panel. Once both are hidden, any press falls through to the ad
        // panel.
        if (btn7.IsActive() && DataManger.GetCoins() > 40)
        {
            btn7.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();

        }

        else if (btn0.IsActive() && DataManger.GetCoins() > 40)
        {
            btn0.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            bomb_deactivate.SetActive(true);

        }

        else
        {
            // The password popup is hidden so the ad panel is not covered by it.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }

    public void ButtonOneClick()
    {
        // The button's label is the letter entered, so editing a label in the scene changes what
        // this button types.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue); // pass the check field as a argumnet

        btn_audioSource.Play();
    }

    /// <summary>
    /// Shows the same level-clear panel and sound that ActivationRoutines also shows on its own
    /// timer.
    /// </summary>
    public void onDoorOpenAnimationFinished()
    {
        levelClearObj.gameObject.SetActive(true);

        level_clear_audioSource.Play();
    }


    public void ButtonTwoClick()
    {
        inputValue = btn2_text.text.ToString();
        CheckEmptyField(inputValue); // pass the check field as a argumnet
        btn_audioSource.Play();
    }

    public void ButtonThreeClick()
    {
        inputValue = btn3_text.text.ToString();
        CheckEmptyField(inputValue); // pass the check field as a argumnet
        btn_audioSource.Play();
    }

    public void ButtonFourClick()
    {
        inputValue = btn4_text.text.ToString();
        CheckEmptyField(inputValue); // pass the check field as a argumnet
        btn_audioSource.Play();
    }

    public void ButtonFiveClick()
    {
        inputValue = btn5_text.text.ToString();
        CheckEmptyField(inputValue); // pass the check field as a argumnet
        btn_audioSource.Play();
    }

    public void ButtonSixClick()
    {
        inputValue = btn6_text.text.ToString();
        CheckEmptyField(inputValue); // pass the check field as a argumnet
        btn_audioSource.Play();
    }

    public void ButtonSevenClick()
    {
        inputValue = btn7_text.text.ToString();
        CheckEmptyField(inputValue); // pass the check field as a argumnet
        btn_audioSource.Play();
    }

    public void ButtonEightClick()
    {
        inputValue = btn8_text.text.ToString();
        CheckEmptyField(inputValue); // pass the check field as a argumnet
        btn_audioSource.Play();
    }

    public void ButtonNineClick()
    {
        inputValue = btn9_text.text.ToString();
        CheckEmptyField(inputValue); // pass the check field as a argumnet
        btn_audioSource.Play();
    }

    public void ButtonZeroClick()
    {
        inputValue = btn0_text.text.ToString();
        CheckEmptyField(inputValue); // pass the check field as a argumnet
        btn_audioSource.Play();
    }


    /// <summary>
    /// Writes the letter into the first empty field in order 1 to 9. With all nine full the letter
    /// is dropped, and writing input_9 triggers ValueChangeCheck through its listener.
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

    public void ValueChangeCheck()
    {

        // An empty ninth field means the word is incomplete or was just cleared, so nothing is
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

            // The nine letters are joined in field order and compared case-sensitively; any field
            // with more than one character makes a longer string that cannot match.
            string password = field_1 + field_2 + field_3 + field_4 + field_5 + field_6 + field_7 + field_8 + field_9;

            if (password == "JELLYFISH")
            {
                StartCoroutine(ActivationRoutines());

            }

            else
            {
                // The sound and vibration start at once, while the coroutine shows the
                // wrong-answer panel for one second and then empties every field.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
    }



    private void Update()
    {
        // Escape leaves the level straight to the Home scene, whatever panel is open.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }

        // Checked every frame, so a held mouse button outside an open panel keeps requesting its
        // close until it becomes inactive.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);

        // Refreshing every frame keeps the label in step with the stored balance, even where a
        // method does not update it itself.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    public void Home()
    {
        SceneManager.LoadScene("Home");

        btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        // Reloading this scene by name resets the fields, panels and buttons to their scene state.
        SceneManager.LoadScene("level20");

        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen3");

        btn_audioSource.Play();
    }


    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level21");

        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Clears only the last filled field, scanning from input_9 down. With fields 1 to 3 filled,
    /// input_3 is cleared; with all empty nothing happens. Clearing input_9 fires ValueChangeCheck,
    /// which returns early on an empty ninth field.
    /// </summary>
    public void EraseTextInputField()
    {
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
                                            ; //ignore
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

    /// <summary>
    /// Any exception from SetTrigger is caught here, so it does not escape into Update through
    /// HideIfClickedOutside.
    /// </summary>
    public void PasswordPopUpAnimation_close()
    {
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }

        catch (System.Exception ex)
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

        catch (System.Exception ex)
        {
            ex.Message.ToString();
        }

    }

    /// <summary>
    /// Ends the close animation started by PasswordPopUpAnimation_close; until it runs, the panel
    /// stays active.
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

    void HideIfClickedOutside(GameObject panel)
    {
        // GetMouseButton is true on every frame the left button is held, not only the first. The
        // hit test uses the panel's RectTransform and Camera.main.
        if (Input.GetMouseButton(0) && panel.activeSelf &&
            !RectTransformUtility.RectangleContainsScreenPoint(
                panel.GetComponent<RectTransform>(),
                Input.mousePosition,
                Camera.main))
        {
            // The password and pause panels close through their animators and are deactivated
            // later, while the hint and ad panels are switched off at once.
            if (panel.Equals(passPopUP_Obj))
            {
                PasswordPopUpAnimation_close(); // gameobj is deactivated after animation complete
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


    public void Hintbtn()
    {

        // Hint 1 is paid for once and remembered. After that, the button only shows the slide, and
        // also shows hint 2 when hint 2 is owned too.
        if (DataManger.isTwentyLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);

            if (DataManger.isTwentyLevelHint2Acquire())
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
            // Buying needs at least 40 coins, so exactly 40 is enough and leaves 0; the saved
            // state makes later presses free.
            if (DataManger.GetCoins() >= 40)
            {
                hintSlide.gameObject.SetActive(true);
                DataManger.SaveCoins(DataManger.GetCoins() - 40); // saves the total coin and also animate the hint panel.
                coin_text.text = DataManger.GetCoins().ToString();

                DataManger.saveTwentyLevelHint1State(1);
            }

            else
            {
                // The hint panel is closed so the ad panel is shown alone.
                adCoinPanelObj.gameObject.SetActive(true);
                hintPanelObj.SetActive(false);
            }

        }

    }

    public void Hint2btn()
    {
        // An owned hint 2 reopens its slide through the animator at no cost and hides the buy
        // button.
        if (DataManger.isTwentyLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60); // saves the total coin and also animate the hint panel.
            coin_text.text = DataManger.GetCoins().ToString();

            DataManger.saveTwentyLevelHint2State(1);

            hint2_btn.gameObject.SetActive(false);
        }

        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }

    }


    /// <summary>
    /// Reveals the correct letter for the first empty field at 40 coins per letter, leaving earlier
    /// fields as they are. With all fields full and enough coins nothing is charged; revealing the
    /// ninth letter triggers the password check.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)
        {

            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "J";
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
                input_3.text = "L";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "L";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "Y";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "F";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty))
            {
                input_7.text = "I";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_8.text.ToString().Equals(string.Empty))
            {
                input_8.text = "S";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_9.text.ToString().Equals(string.Empty))
            {
                input_9.text = "H";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
        }

        else
        {
            // Under 40 coins the password popup is hidden and the ad panel opened in its place.
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Clearing input_9 here fires its listener, which ValueChangeCheck ignores because the field
    /// is now empty.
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
    /// Wrong-answer sequence: the panel shows for one second, then hides, and the fields are
    /// cleared so a new attempt starts empty.
    /// </summary>
    IEnumerator ActivationRoutine()
    {
        yield return new WaitForSeconds(0.0f);

        wrongAnswerPanelObj.SetActive(true);

        yield return new WaitForSeconds(1.0f);


        wrongAnswerPanelObj.SetActive(false);

        ClearFields();
    }

    /// <summary>
    /// Success sequence of about four seconds: after one second the popup hides and the door
    /// animates with sound, two seconds later the clear panel appears, and one second after that
    /// the play panel replaces the image and progress is saved.
    /// </summary>
    IEnumerator ActivationRoutines()
    {

        yield return new WaitForSeconds(1.0f);

        passPopUP_Obj.gameObject.SetActive(false); //hide the panel

        animator.SetTrigger("open");

        door_audio_source.Play();

        yield return new WaitForSeconds(2.0f);

        levelClearObj.SetActive(true); // level clear panel

        yield return new WaitForSeconds(1.0f);

        d_active_img.enabled = false;
        active_play_panel.SetActive(true);

        // Written on every solve, so replaying this level stores 21 again.
        DataManger.SaveCurrentLevel(21);

        // The bonus depends on the clear flag being read before saveTwentyLevelClear below; saving
        // it first would mean the 10 coins are never paid, and with this order they are paid only
        // on the first clear.
        if (DataManger.isTwentyLevelClear())
        {
        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10); // level complete bonus 10 coin
            coin_text.text = DataManger.GetCoins().ToString();
        }


        DataManger.saveTwentyLevelClear();


    }

    public void muteBackgroundMusic()
    {
        // updateIcon runs after the toggle, so it reads the "Muted" preference as it stands once
        // ToggleSound returns.
        background_Music.ToggleSound(); // mute fucntion from diff script

        updateIcon();

    }

    public void updateIcon()
    {
        // A missing key reads as 0 and shows the music-on sprite; any other stored value shows the
        // off sprite.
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
