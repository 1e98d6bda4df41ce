/*
 * Runs a seven-letter password puzzle level. Keypad buttons type their own label text into the
 * first empty of seven input fields, and when the seventh field gets a value the joined letters
 * are checked. A match starts a timed routine that opens the door, shows the level-clear view,
 * records level 46 and pays a first-clear reward. A mismatch flashes a wrong-answer panel,
 * vibrates and empties every field. Coins read and saved through DataManger pay for hiding keys,
 * hints and single letters, and panels close when the mouse is held down outside them.
 */
using UnityEngine; using System.Collections; using System.Collections.Generic; using UnityEngine.UI; using UnityEngine.SceneManagement; 

public class level45 : MonoBehaviour
{
    /// <summary>
    /// Looked up once in Start; muteBackgroundMusic calls into it, so it must exist in the scene by
    /// then.
    /// </summary>
    private Dont_kil_background_music background_Music;
    private int sceneIndex;
    //Buttons List
    public InputField input_1, input_2, input_3, input_4, input_5, input_6, input_7;
    /// <summary>
    /// btn4, btn7 and btn0 can be hidden by BombPressed; the others stay on screen.
    /// </summary>
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;
    /// <summary>
    /// The text on each label is what gets typed, so editing a label in the scene changes the
    /// letter its button enters.
    /// </summary>
    public  Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text, coin_text;
    string inputValue;
    public GameObject passPopUP_Obj, levelClearObj, PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj;
    /// <summary>
    /// animator receives the "open" trigger for the door; the two pad animators play the open and
    /// close animations of the password and pause panels.
    /// </summary>
    public Animator animator, passwordPad_animator, pausePad_animator;

    //Audio Sources And Clips List
    public AudioClip btn_click_audioClip;
    /// <summary>
    /// Each source is given its clip in Start, so later Play calls replay that clip.
    /// </summary>
    public AudioSource btn_audioSource;
    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;
    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;
    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;

    //Music Button and Images
    public Button musicToggleButton;
    public Sprite music_on_sprite;
    public Sprite music_off_sprite;

    //Slides Game Objects and Buttons - Hints
    public GameObject hintSlide, hint2Slide;
    /// <summary>
    /// Only slidehint2_animator is used here, by Hint2btn with the "openSlide" trigger.
    /// </summary>
    public Animator slidePanel_animator, slidehint2_animator;
    public Button hint_btn1, hint2_btn;

    //bool for opening activation panel
    public Image d_active_img;
    /// <summary>
    /// active_play_panel is shown and d_active_img hidden at the end of the success routine;
    /// bomb_deactivate is shown once btn0 has been removed.
    /// </summary>
    public GameObject active_play_panel, bomb_deactivate;

    void Start()
    {
        // Returns the first active instance, or null if none is loaded.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        // Sets the music icon from the saved "Muted" preference before the player touches it.
        updateIcon();
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only the seventh field is watched, so the password is checked once the last letter
        // lands. Setting its text from code also fires this listener, including when it is
        // cleared, which ValueChangeCheck ignores.
        input_7.onValueChanged.AddListener(a => { ValueChangeCheck(); });

        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        // Shows the stored balance straight away; Update keeps it current afterwards.
        coin_text.text = DataManger.GetCoins().ToString();
    }
    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    /// <summary>
    /// Removing keys costs 40 coins per press. The first paid press hides btn4 and btn7 together,
    /// the next hides btn0 and shows bomb_deactivate. Example: with 100 coins, two presses leave
    /// 20, and a third press only opens the coin panel.
    /// </summary>
    public void BombPressed()
    {
        if (btn4.IsActive() && btn7.IsActive())
        {
            if(DataManger.GetCoins() >= 40)
            {
                btn4.gameObject.SetActive(false);
                btn7.gameObject.SetActive(false); DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else
            {
                // With too few coins, the password pad is swapped for the coin offer panel and
                // nothing is hidden.
                adCoinPanelObj.SetActive(true);
                passPopUP_Obj.SetActive(false);
            }
        }
        else if(btn0.IsActive())
        {
            if(DataManger.GetCoins() >= 40)
            {
                btn0.gameObject.SetActive(false); DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString(); bomb_deactivate.SetActive(true);
            }
            else
            {
                adCoinPanelObj.SetActive(true);
                passPopUP_Obj.SetActive(false);
            }
        }
        else
        {
            // Reached once all three removable keys are hidden, so further presses just open the
            // coin panel.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }
    /// <summary>
    /// ////BUTTONS CLICKS 
    /// </summary>
 
    public void ButtonOneClick()
    {

        // Reads the label's current text rather than a fixed letter.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        // The sound starts after the field is filled. If this was the seventh letter, the listener
        // has already run the password check by now.
        btn_audioSource.Play();
    }
    public void onDoorOpenAnimationFinished()
    {
        // Shows the level-clear view with its sound. ActivationRoutines activates the same object
        // on its own timer.
        levelClearObj.gameObject.SetActive(true); level_clear_audioSource.Play();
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
    /// Puts the letter into the first empty field, checked from 1 to 7. Example: with fields 1 to 3
    /// filled it goes into input_4. When all seven are full the letter is dropped.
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
            // Writing here fires the input_7 listener, so ValueChangeCheck runs inside this call.
            input_7.text = check_field;
        }
    }
    /// <summary>
    /// Joins the seven fields in order and compares the result with the answer. This is an exact,
    /// case-sensitive string match.
    /// </summary>
    public void ValueChangeCheck()
    {
        // An empty seventh field means the entry is incomplete or was just cleared, so nothing is
        // judged.
        if (input_7.text.ToString().Equals(string.Empty))
        {
            return;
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
            string password = field_1 + field_2 + field_3 + field_4 + field_5 + field_6 + field_7;
            if (password == "DOLPHIN")
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // Fields stay filled during the one-second wrong-answer display, so key presses in
                // that time find no empty field and are dropped.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Escape, which is also the Android back button, leaves for the Home scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }
        // Checked every frame for each of the four dismissible panels.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // The coin label is redrawn every frame; the updates inside purchase methods only make the
        // change show within the same frame.
        coin_text.text = DataManger.GetCoins().ToString();
    }
    public void Home()
    {
        SceneManager.LoadScene("Home"); btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        // Reloads this level by its scene name, which resets all fields and hidden keys.
        SceneManager.LoadScene("level45"); btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen5"); btn_audioSource.Play();
    }
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level46"); btn_audioSource.Play();
    }
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    //erase text
    public void EraseTextInputField()
    {
        // Clears the last filled field, looking from 7 back to 1. Example: with fields 1 to 4
        // filled, input_4 is emptied. Nothing happens when all are empty.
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
                                    return;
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
            // Emptying input_7 fires its listener, which returns early on empty text.
            input_7.text = string.Empty;
        }
    }

    //Panel Animations
    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }
    public void PasswordPopUpAnimation_close()
    {
        // Any exception from the trigger call is caught and discarded, so a failure leaves the pad
        // open without stopping the caller.
        try { passwordPad_animator.SetTrigger("close_popup"); } catch (System.Exception e) { e.Message.ToString(); }
    }
    public void PausePopUpAnimation_close()
    {
        try { pausePad_animator.SetTrigger("close_pause"); } catch (System.Exception e) { e.Message.ToString(); }
    }
    //Disable password panel After Animation
    public void passwordCloseAnimationCompleted()
    {
        // The panel is deactivated here, after its close animation, rather than in the close call,
        // so the animation has time to play.
        passPopUP_Obj.gameObject.SetActive(false);
    }
    public void pauseCloseAnimationCompleted()
    {
        PausePanelObj.gameObject.SetActive(false);
    }

    //Pause Panel Animations
    public void OpenPausePanelAnimation()
    {
        pausePad_animator.SetTrigger("open_pause");
    }

    //close panels by clicking outside the panel area
    void HideIfClickedOutside(GameObject panel)
    {
        // GetMouseButton is true on every frame the button is held, so this test repeats for as
        // long as the press stays outside the panel's rectangle.
        if (Input.GetMouseButton(0) && panel.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
            // The two pads close through their animations; the hint and coin panels are switched
            // off at once.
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

    //Hint buttons work
    public void Hintbtn()
    {
        // Hint 1 costs 40 coins once, and the saved state reopens it for free. When hint 2 is also
        // owned, its slide is shown and its buy button hidden.
        if (DataManger.isFourtyfiveLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isFourtyfiveLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }
            else { return; }
        }
        else
        {
            if (DataManger.GetCoins() >= 40)
            {
                hintSlide.gameObject.SetActive(true);
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
                // Saved after paying, so every later call takes the free branch.
                DataManger.saveFourtyfiveLevelHint1State(1);
            }
            else
            {
                adCoinPanelObj.gameObject.SetActive(true);
                hintPanelObj.SetActive(false);
            }
        }
    }
    public void Hint2btn()
    {
        // Costs 60 once; with the stored hint-2 state it opens its slide again for nothing.
        // hint2_btn is hidden after a purchase, and by Hintbtn when the hint is already owned.
        if (DataManger.isFourtyfiveLevelHint2Acquire())
        {
            // Unlike Hintbtn, which activates hint2Slide directly, this path opens the slide
            // through its animator.
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveFourtyfiveLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    //add letter in hint tab
    public void AddHintTextInputField()
    {
        // Each press costs 40 coins and writes the correct letter for the first empty position.
        // The balance is checked first, but nothing is charged when all seven fields are already
        // full.
        if(DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "D"; DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "O"; DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "L"; DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "P"; DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "H"; DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "I"; DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty))
            {
                // Filling the seventh field runs the password check. If earlier letters were typed
                // wrong, the check fails and every field is cleared, including the letters bought
                // here.
                input_7.text = "N"; DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }
    }

    // wrong Answer
    public void ClearFields()
    {
        // input_7 is cleared last, and its listener returns on the empty value.
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        input_6.text = string.Empty;
        input_7.text = string.Empty;
    }
    IEnumerator ActivationRoutine()
    {

        // Even a zero-second wait suspends the routine, so the panel appears on a later frame
        // rather than inside the listener call.
        yield return new WaitForSeconds(0f);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();
    }

    IEnumerator ActivationRoutines()
    {
        // Timeline from a correct answer: after 1 s the pad closes and the door opens with sound,
        // at 3 s the level-clear view appears, and at 4 s the play panel is shown and progress is
        // saved.
        yield return new WaitForSeconds(1f);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();
        yield return new WaitForSeconds(2f);
        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);

        // Level 46 is saved on every clear, whatever level was stored before.
        DataManger.SaveCurrentLevel(46);
        if (DataManger.isFourtyfiveLevelClear()) { }//coins are given at first time;
        else { DataManger.SaveCoins(DataManger.GetCoins() + 5); coin_text.text = DataManger.GetCoins().ToString(); }
        DataManger.saveFourtyfiveLevelClear();//this will give you coins only first time clear
    }

    public void muteBackgroundMusic()
    {
        // The icon is then read from the "Muted" preference, so it changes only if ToggleSound
        // writes that preference.
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
        // A missing key reads as 0, which shows the music-on sprite.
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
