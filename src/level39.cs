/*
 * Runs a six-letter password puzzle. Each on-screen key writes its label into the first empty of
 * six input fields, and when the sixth field fills, the joined text is compared with the answer. A
 * match starts a coroutine that hides the pad, opens the door, shows the clear panel, saves
 * progress and pays a first-clear coin reward. A miss shows the wrong-answer panel for one second
 * and then empties every field. Removing keys, buying hints and revealing letters all spend coins
 * through DataManger, and Update rewrites coin_text from it every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
public class level39: MonoBehaviour
{
    /// <summary>
    /// Looked up in Start and used only by muteBackgroundMusic; FindObjectOfType gives null when no
    /// such object is in the scene.
    /// </summary>
    private Dont_kil_background_music background_Music;
    int sceneIndex;
    /// <summary>
    /// The six answer slots. CheckEmptyField and AddHintTextInputField fill them left to right, and
    /// EraseTextInputField clears them right to left.
    /// </summary>
    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    public InputField input_5;
    public InputField input_6;
    /// <summary>
    /// Of these keys, only btn4, btn5, btn7 and btn8 are read in this class, by BombPressed, to see
    /// which pair is still shown.
    /// </summary>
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
    /// <summary>
    /// The click handlers copy the label text rather than a fixed letter, so a key enters whatever
    /// its label shows.
    /// </summary>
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
    public Text coin_text;
    /// <summary>
    /// Holds the label of the last key pressed; each key handler overwrites it before passing it
    /// on.
    /// </summary>
    string inputValue;
    

    public GameObject passPopUP_Obj;
    public GameObject levelClearObj;
    public GameObject PausePanelObj;
    public GameObject hintPanelObj;
    public GameObject adCoinPanelObj;
    public GameObject wrongAnswerPanelObj;

    /// <summary>
    /// Receives the door's open trigger one second after a correct answer.
    /// </summary>
    public Animator animator;
    public Animator passwordPad_animator;
    public Animator pausePad_animator;
    public AudioClip btn_click_audioClip;
    /// <summary>
    /// Each audio source is given its matching clip in Start, so each later Play call sounds that
    /// clip.
    /// </summary>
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
    //----------GameObjects For Hints----------//
    public GameObject hintSlide;
    public GameObject hint2Slide;
    public Animator slidePanel_animator;
    public Animator slidehint2_animator;
    public Button hint_btn1;
    public Button hint2_btn;

    /// <summary>
    /// This image and the panel below are swapped four seconds after a correct answer: the image is
    /// disabled and the panel is shown.
    /// </summary>
    public Image d_active_img;
    public GameObject active_play_panel;

    /// <summary>
    /// Shown once BombPressed has removed the second pair of keys.
    /// </summary>
    public GameObject bomb_deactivate;

    

    // Start is called before the first frame update
    void Start()
    {
       
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;
        // Only input_6 gets a listener, so the answer is checked when the last slot changes. The
        // lambda drops the new text because ValueChangeCheck reads all six fields again. Clearing
        // input_6 also fires this event, and ValueChangeCheck returns at once on the empty field.
        input_6.onValueChanged.AddListener((string a) =>
        {
            this.ValueChangeCheck();
        });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        // Sets the starting coin label; Update keeps it in step from then on.
        coin_text.text = DataManger.GetCoins().ToString();

    }
   
    
    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }
    //------------- On Bomb Pressed ------------
    public void BombPressed()
    {
        // Each press spends 40 coins and hides one pair of keys, first 4 and 8, then 5 and 7. For
        // example, 100 coins drop to 60 on the first press and to 20 on the second, and a third
        // press opens the coin panel. Hiding the GameObject makes IsActive false, which moves the
        // next press on to the next pair.
        if (btn4.IsActive() && btn8.IsActive() && DataManger.GetCoins() >= 40)
        {

            btn4.gameObject.SetActive(false);
            btn8.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn5.IsActive() && btn7.IsActive() && DataManger.GetCoins() >= 40)
        {

            btn5.gameObject.SetActive(false);
            btn7.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            // Signals that both pairs are gone, so no key pair remains for this button to remove.
            bomb_deactivate.SetActive(true); 
        }

        else
        {
            // Reached when coins are under 40 or both pairs are already hidden; the password pad
            // closes so the coin panel stands alone.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }
    //-------------On Button Clicked--------------
    public void ButtonOneClick()
    {
        // Every key handler takes the same three steps. The click sound plays even when all six
        // slots are full and nothing is written.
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

   
    //-------------Checking Empty InputField --------------
    public void CheckEmptyField(string check_field)
    {
        // Writes only into the first empty field, checked from input_1 to input_6, so key presses
        // after all six are filled are ignored. Setting input_6.text raises its onValueChanged
        // event, so the answer check runs before this method returns.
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

    //--------------Update Input Field Value -------------------
    public void ValueChangeCheck()
    {
        // An empty last slot means the word is not complete yet. This also covers the change
        // events raised when that slot is cleared or erased.
        if (input_6.text.ToString().Equals(string.Empty))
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
            // The six fields are joined in order, so S, E, A, S, O, N gives SEASON. The comparison
            // is exact and case-sensitive.
            string password = field_1 + field_2 + field_3 + field_4 + field_5 + field_6;
            if (password == "SEASON")
            {
                // A correct answer adds no sound here; the door sound plays inside the coroutine
                // after its one-second wait.
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // The wrong-answer coroutine empties every field after one second, so the whole
                // word must be entered again.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
       
    }

    // Update is called once per frame
    void Update()
    {
        // Escape loads the Home scene at once, whatever panel is open.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }
        // On each frame that the left button is held down, each of these four panels that is open
        // and does not contain the pointer is closed.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // Rewriting the label every frame keeps it matched to the stored coins after any change.
        coin_text.text = DataManger.GetCoins().ToString();
    }
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    public void CurrentScreen()
    {
        // Loads this level again by scene name, which restarts it from the scene's starting state.
        SceneManager.LoadScene("level39");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen5");
        btn_audioSource.Play();
    }
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level40");
        btn_audioSource.Play();
    }
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }
    public void EraseTextInputField()
    {
        // Works like backspace. It clears the last filled field, checking from input_6 down to
        // input_1, and does nothing when all are empty. With S, E and A entered, it clears
        // input_3.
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
    // ------------------- Password PopUp Panel Animation -------------
    public void PasswordPopUpAnimation()
    {
       
          passwordPad_animator.SetTrigger("open_popup");
        
    }
    public void PasswordPopUpAnimation_close()
    {
        // Any exception from SetTrigger is caught and dropped, so a failure here does not stop the
        // Update call that led to it.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }
        catch (Exception e)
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
        catch (Exception e)
        {
            e.Message.ToString();
        }
    }
    public void passwordCloseAnimationCompleted()
    {
        // The panel is turned off here rather than in the close method, so it stays visible while
        // its close animation plays.
        passPopUP_Obj.gameObject.SetActive(false);
    }
    public void pauseCloseAnimationCompleted()
    {
        PausePanelObj.gameObject.SetActive(false);
    }

    //---------------------- Pause PopUp Panel Animation -----------
    public void OpenPausePanelAnimation()
    {
        pausePad_animator.SetTrigger("open_pause");
    }
    //------------------- Deactivate PopUp Panels When Clicked Outside Panel-----------
    void HideIfClickedOutside(GameObject panel)
    {
        // GetMouseButton is true on every frame the button is held, not only on the press frame,
        // so the close path runs on each of those frames. Camera.main is used to map the pointer
        // position into the panel's rectangle.
        if (Input.GetMouseButton(0) && panel.activeSelf &&
            !RectTransformUtility.RectangleContainsScreenPoint(
                panel.GetComponent<RectTransform>(),
                Input.mousePosition,
                Camera.main))
        {
            // The two animated pads close through their Animator triggers. The hint and coin
            // panels are turned off at once.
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
   
    
    //--------------------- Password PopUp Panel Hint Button Function -------------
    public void Hintbtn()
    {
         // Once hint 1 has been bought, later presses charge nothing. They only show the hint
         // slide, and also the second hint, hiding its button, when hint 2 is owned too.
         if (DataManger.isThirtynineLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isThirtynineLevelHint2Acquire())
            {
                
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }

        }
        else if (DataManger.GetCoins() >= 40)
        {
            // The first purchase costs 40 coins, for example 45 becomes 5. Saving the hint 1 flag
            // as 1 sends later presses down the free branch above.
            hintSlide.gameObject.SetActive(true);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirtynineLevelHint1State(1);
            
        }
        else
        {
            // With hint 1 not owned and under 40 coins, the coin panel takes the place of the hint
            // panel.
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }
    //--------------------- Password PopUp Panel Hint2 Button Function -------------
    public void Hint2btn()
    {
         // Hint 2 costs 60 coins. Its slide is opened by an Animator trigger rather than being
         // activated, and the button hides once the hint is owned. This method does not check
         // whether hint 1 is owned.
         if (DataManger.isThirtynineLevelHint2Acquire())
         {
             slidehint2_animator.SetTrigger("openSlide");
             hint2_btn.gameObject.SetActive(false);
         }
         else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirtynineLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }
    
    //--------------------- Password PopUp Panel AddAnswer Button Function -------------

    public void AddHintTextInputField()
    {
        // Each press costs 40 coins and fills the first empty field with the answer's letter for
        // that position. Letters the player already typed are left alone, so wrong ones still make
        // the final check fail. When all six fields are full, nothing is written and nothing is
        // charged.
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
                input_2.text = "E";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "A";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "S";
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
                // Setting the last letter raises input_6's listener, so the answer check runs
                // before the coins are taken.
                input_6.text = "N";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);

            }
        }

            else
            {
                // Under 40 coins, the pad closes and the coin panel opens, whether or not a field
                // is still empty.
                adCoinPanelObj.gameObject.SetActive(true);
                passPopUP_Obj.gameObject.SetActive(false);
                coin_text.text = DataManger.GetCoins().ToString();
            }
    }
    public void ClearFields()
    {
        // Clearing input_6 raises its listener, but ValueChangeCheck returns on the empty field,
        // so no new check starts.
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        input_6.text = string.Empty;

    }
    IEnumerator ActivationRoutine()
    {

        // A zero-second wait still pauses until a later frame. The wrong-answer panel then stays
        // up for one second before every field is emptied.
        yield return new WaitForSeconds(0f);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        wrongAnswerPanelObj.SetActive(false);

        ClearFields();

    }
    IEnumerator ActivationRoutines()
    {

        // After a correct answer: at 1 s the pad hides and the door opens with its sound, at 3 s
        // the clear panel appears, and at 4 s the play panel replaces the image and progress is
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
        // Level 40 is saved as the current level each time this level is won, replays included.
        DataManger.SaveCurrentLevel(40);
        // The 5-coin reward is paid only while the clear flag is unset, and the flag is saved
        // afterwards. So 100 coins become 105 on the first clear and stay 105 on replays.
        if (DataManger.isThirtynineLevelClear())
        {

        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveThirtynineLevelClear();
    }

    //Background_Music Controller
    public void muteBackgroundMusic()
    {
        // The icon is redrawn from the saved Muted preference, so it changes only if ToggleSound
        // changed that value.
        background_Music.ToggleSound();
        updateIcon();
    }

    //UpdateToggleButtonState
    public void updateIcon()
    {
        // A missing Muted key or a value of 0 shows the music-on sprite; any other value shows the
        // music-off sprite.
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
