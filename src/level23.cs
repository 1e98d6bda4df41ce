/*
 * Runs a nine-letter password puzzle level. On-screen letter buttons fill nine input fields from
 * left to right, and once the ninth field gets a value the joined text is checked against the
 * answer. A correct entry starts a timed sequence: the password pad closes, the door animation and
 * sound play, the level-clear panel appears, progress is recorded and a one-time coin reward is
 * paid. A wrong entry flashes an error panel for one second and empties every field. Coins stored
 * through DataManger pay for hints, revealed letters and a "bomb" that hides keypad buttons; when
 * coins run short the ad-coin panel opens instead. Each frame also handles the Escape key, closes
 * open panels on a press outside them and refreshes the coin label.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class level23 : MonoBehaviour
{
    /// <summary>
    /// Found by type in Start and used by muteBackgroundMusic; FindObjectOfType returns null when
    /// no such object is loaded.
    /// </summary>
    private Dont_kil_background_music background_Music;

    int sceneIndex;
    /// <summary>
    /// The nine fields hold the answer letters in order, and the keypad, backspace and hint methods
    /// all treat them as a stack that fills from input_1 and empties from input_9.
    /// </summary>
    public InputField input_1,input_2,input_3,input_4,input_5,input_6,input_7,input_8,input_9;
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;
    /// <summary>
    /// Each click handler enters the text shown on its button's label, so the letter a button types
    /// is set by this Text in the scene, not by the button's name.
    /// </summary>
    public Text btn1_text, btn2_text, btn3_text,btn4_text,btn5_text,btn6_text,btn7_text,btn8_text,btn9_text,btn0_text;
    public Text coin_text;
    /// <summary>
    /// Holds the letter of the most recently pressed button; each click handler overwrites it
    /// before passing it to CheckEmptyField.
    /// </summary>
    string inputValue;
    public GameObject passPopUP_Obj;
    public GameObject levelClearObj;

    public GameObject PausePanelObj;
    public GameObject hintPanelObj;
    public GameObject adCoinPanelObj;
    public GameObject wrongAnswerPanelObj;

    public Animator animator;
    public Animator passwordPad_animator, pausePad_animator;
    public AudioClip btn_click_audioClip;
    public AudioSource btn_audioSource;
    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;
    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;
    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;

    public Button musicToggleButton;
    public Sprite music_on_sprite, music_off_sprite;

    public GameObject hintSlide;
    public GameObject hint2Slide;
    public Animator slidePanel_animator, slidehint2_animator;

    public Button hint_btn1, hint2_btn;

    public Image d_active_img;
    public GameObject active_play_panel;

    public GameObject bomb_deactivate;


    // Start is called before the first frame update
    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        // Assigning each clip once here lets every later handler just call Play on the matching
        // source.
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;
        // Only input_9 is watched, so the answer is checked when the last field changes, whether a
        // keypad press or a bought hint filled it. Setting the text from code also raises this
        // event, but ValueChangeCheck returns early when input_9 has just been emptied.
        input_9.onValueChanged.AddListener(a => { ValueChangeCheck(); });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        coin_text.text = DataManger.GetCoins().ToString();

    }
    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    /// <summary>
    /// Tries two paid steps in order, each costing 40 coins. The first hides btn3 and btn8 together
    /// while both are active; the second hides btn0 and shows bomb_deactivate. If neither step
    /// applies, or coins are below 40, the ad-coin panel replaces the password pad. Example: with
    /// 100 coins, the first press leaves 60 and removes btn3 and btn8, the second leaves 20 and
    /// removes btn0, and a third opens the ad panel.
    /// </summary>
    public void BombPressed()
    {
        if (btn3.IsActive() && btn8.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn3.gameObject.SetActive(false);
            btn8.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn0.IsActive() && DataManger.GetCoins() >= 40)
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

   
    /// <summary>
    /// All ten digit handlers follow this pattern: read the button label, place it in the next
    /// empty field, then play the click sound.
    /// </summary>
    public void ButtonOneClick()
    {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    /// <summary>
    /// Shows the clear panel and plays its sound; ActivationRoutines also activates levelClearObj
    /// on its own timer.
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
    /// Writes the letter into the first empty field, checking input_1 through input_9 in order;
    /// when all nine hold text the letter is dropped. Writing the ninth field raises the input_9
    /// listener, so a full entry is checked at that moment.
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
    /// Joins the nine fields in order and compares the result with "CORKSCREW", case-sensitively.
    /// Example: fields C,O,R,K,S,C,R,E,W match, while C,O,R,K,S,C,R,E,X takes the wrong branch,
    /// which vibrates the device and starts the one-second error routine.
    /// </summary>
    public void ValueChangeCheck()
    {
        // An empty input_9 means the entry is incomplete or was just cleared, so there is nothing
        // to check.
        if (input_9.text.ToString().Equals(string.Empty))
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
            string field_8 = input_8.text.ToString();
            string field_9 = input_9.text.ToString();
            string password = field_1 +field_2+field_3+field_4+field_5+field_6+field_7+field_8+field_9;
            if (password == "CORKSCREW")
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
    }




    // Update is called once per frame
    void Update()
    {
        // Escape leaves the level at once, without the click sound or any panel animation.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }
        // These run every frame, but each acts only while the mouse button is held and that panel
        // is active.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // Refreshing every frame keeps the label matching the stored count even when coins change
        // outside this class's handlers.
        coin_text.text = DataManger.GetCoins().ToString();


    }

    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }


    /// <summary>
    /// Reloading the scene by name rebuilds this object, so all entered letters and open panels are
    /// reset.
    /// </summary>
    public void CurrentScreen()
    {
        SceneManager.LoadScene("level23");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen3");
        btn_audioSource.Play();
    }

    /// <summary>
    /// Progress itself is saved in ActivationRoutines; this only loads the next scene.
    /// </summary>
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level24");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Works as backspace: it clears the last non-empty field, searching from input_9 down to
    /// input_1, and does nothing when all are empty. Because fields fill from input_1 upward, this
    /// removes the most recent letter. Example: with C,O,R entered, input_3 is cleared, leaving
    /// C,O.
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
    /// A failure in SetTrigger is caught and its message discarded, so it does not pass up to the
    /// caller in HideIfClickedOutside.
    /// </summary>
    public void PasswordPopUpAnimation_close()
    {
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }
        catch (System.Exception error)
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
        catch (System.Exception error)
        {
            error.Message.ToString();
        }
    }




    /// <summary>
    /// PasswordPopUpAnimation_close only sets a trigger, so the pad stays active, and can still be
    /// found by HideIfClickedOutside, until this method runs.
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
    /// Acts when mouse button 0 is held, the panel is active and the pointer lies outside the
    /// panel's RectTransform as seen by Camera.main. The password and pause panels get their close
    /// triggers and stay active until the completed callbacks run; the hint and ad-coin panels are
    /// switched off at once. Since GetMouseButton stays true while the button is held, the close
    /// trigger can be set again on each frame before the panel goes inactive.
    /// </summary>
    private void HideIfClickedOutside(GameObject panel)
    {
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
    /// If hint 1 was already bought, its slide opens free, and hint 2's slide also opens and its
    /// button hides when hint 2 was bought too. Otherwise hint 1 costs 40 coins and is recorded as
    /// bought, so later presses are free. Example: 45 coins become 5; with 39 the hint panel closes
    /// and the ad-coin panel opens.
    /// </summary>
    public void Hintbtn()
    {
        if (DataManger.isTwentythreeLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isTwentythreeLevelHint2Acquire() )
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }
            else
            { }
        }
        else if (DataManger.GetCoins() >= 40)
        {
            hintSlide.gameObject.SetActive(true);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveTwentythreeLevelHint1State(1);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Works like Hintbtn but costs 60 coins and opens the slide with an animator trigger; its
    /// button is hidden whenever the hint is shown, paid or not.
    /// </summary>
    public void Hint2btn()
    {
        if (DataManger.isTwentythreeLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveTwentythreeLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// For 40 coins per letter, fills the first empty field with the answer letter for that
    /// position. Filling input_9 this way sets off the same check as the keypad. With 40 or more
    /// coins but all fields full, nothing changes and no coins are taken. Example: with C,O entered
    /// and 100 coins, input_3 becomes R and 60 coins remain.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "C";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "O";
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
                input_4.text = "K";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "S";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "C";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty))
            {
                input_7.text = "R";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_8.text.ToString().Equals(string.Empty))
            {
                input_8.text = "E";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_9.text.ToString().Equals(string.Empty))
            {
                input_9.text = "W";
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

    /// <summary>
    /// Emptying input_9 here raises its listener, which returns early on the empty text, so
    /// clearing never starts a new check.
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
    /// Shows the wrong-answer panel for one second, then hides it and empties all fields. The
    /// zero-second wait still suspends the routine, so the panel appears on a later frame, not
    /// during the click itself.
    /// </summary>
    private IEnumerator ActivationRoutine()
    {
        yield return new WaitForSeconds(0f);

        wrongAnswerPanelObj.SetActive(true);

        yield return new WaitForSeconds(1f);

        wrongAnswerPanelObj.SetActive(false);
        ClearFields();
    }


    /// <summary>
    /// Timeline after a correct entry: at 1 s the pad closes, the "open" trigger fires and the door
    /// sound plays; at 3 s the clear panel shows; at 4 s the play panel activates and level 24 is
    /// saved. The clear flag is read before it is set, so only the first clear pays 5 coins (100
    /// becomes 105, and a replay stays at 100). Leaving the scene before 4 s stops the routine, and
    /// then neither the save nor the reward happens.
    /// </summary>
    private IEnumerator ActivationRoutines()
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

        DataManger.SaveCurrentLevel(24);

        if (DataManger.isTwentyThreeLevelClear())
        {

        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveTwentyThreeLevelClear();

    }
    



    /// <summary>
    /// updateIcon reads the stored "Muted" preference after ToggleSound returns, not any state held
    /// in background_Music.
    /// </summary>
    public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
        // A missing key or 0 shows the music-on sprite; any other stored value shows the off
        // sprite.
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
