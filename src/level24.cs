/*
 * Runs a six-letter password puzzle scene. The ten keypad buttons copy their label text into the
 * first empty one of six input fields. When the sixth field gets text, its change listener joins
 * all six and compares the result with "CARPET". A match starts a coroutine that opens the door,
 * shows the clear screen, records level 25 and pays 5 coins on the first clear, while a mismatch
 * flashes a wrong-answer panel for one second and empties the fields. Coins read and written
 * through DataManger pay for removing keypad buttons, for hints and for revealed letters, and any
 * shortfall opens the ad-coin panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class level24 : MonoBehaviour
{
    /// <summary>
    /// Looked up once in Start with FindObjectOfType, which gives null when no such object exists
    /// in the loaded scenes; muteBackgroundMusic calls through it.
    /// </summary>
    private Dont_kil_background_music background_Music;

    private int sceneIndex;
    /// <summary>
    /// The six fields act as ordered slots: CheckEmptyField and AddHintTextInputField fill them
    /// left to right, and EraseTextInputField empties them right to left. Only input_6 has a
    /// listener, so the answer is checked only when the last slot changes.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4, input_5, input_6;

    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;

    /// <summary>
    /// Each key types the text of its label, so the letters entered come from these Text components
    /// and not from the button names.
    /// </summary>
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text;

    public Text coin_text;


    /// <summary>
    /// Holds the latest key value only long enough to pass it from a click handler to
    /// CheckEmptyField.
    /// </summary>
    private string inputValue;

    public GameObject passPopUP_Obj, levelClearObj, PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj;

    public Animator animator, passwordPad_animator, pausePad_animator;

    public AudioClip  btn_click_audioClip, door_audio_clip, level_clear_audioClip, wrong_answer_audioClip;

    public AudioSource btn_audioSource, door_audio_source, level_clear_audioSource, wrong_answer_audioSource;


    // Toggle button music
    public Button musicToggleButton;
    public Sprite music_on_sprite;
    public Sprite music_off_sprite;


    public GameObject hintSlide, hint2Slide;
    public Animator slidePanel_animator, slidehint2_animator;

    public Button hint_btn1,  hint2_btn;

    public Image d_active_img;
    public GameObject active_play_panel;
    public GameObject bomb_deactivate;


    private void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        // Sets the music icon from the saved mute flag before any toggle happens.
        updateIcon();

        // Clips are assigned once here so that later Play() calls need no clip argument.
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // The listener runs on every change to input_6, including when ClearFields or
        // EraseTextInputField empty it. ValueChangeCheck returns early on empty text, so clearing
        // does not count as a wrong answer.
        input_6.onValueChanged.AddListener((string a) =>
        {
            ValueChangeCheck();
        });


        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        coin_text.text = DataManger.GetCoins().ToString();
        

    }







    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    /// <summary>
    /// Two paid steps that cost 40 coins each. The first press hides btn3 and btn6. Once those are
    /// gone, the next press hides btn0 and btn2 and shows bomb_deactivate. With 100 coins, two
    /// presses leave 20. A third press, or any press under 40 coins, swaps the password popup for
    /// the ad-coin panel.
    /// </summary>
    public void BombPressed()
    {
        if(btn3.IsActive() == true && btn6.IsActive() == true && DataManger.GetCoins() >= 40)
        {
            btn3.gameObject.SetActive(false);
            btn6.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if(btn0.IsActive() == true && btn2.IsActive() == true && DataManger.GetCoins() >= 40)
        {
            btn0.gameObject.SetActive(false);
            btn2.gameObject.SetActive(false);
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

    // Button onclickevents;
    public void ButtonOneClick()
    {
         // When all six slots are full, CheckEmptyField drops the value, but the click sound still
         // plays.
         inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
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
    /// Shows the clear panel and plays the level-clear clip.
    /// </summary>
    public void onDoorOpenAnimationFinished()
    {
        levelClearObj.gameObject.SetActive(true);
        level_clear_audioSource.Play();
    }




    // Check empty field
    public void CheckEmptyField(string check_field)
    {
        // Only the first empty slot in order 1 to 6 is written. With "C" and "A" already entered,
        // an "R" lands in input_3. Writing input_6 fires its listener, so the answer check runs as
        // part of this call.
        if(input_1.text.ToString().Equals(string.Empty))
        {
            input_1.text = check_field;
        }
        else if(input_2.text.ToString().Equals(string.Empty))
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

    //  validation check
    public void ValueChangeCheck()
    {
        // Without this return, emptying input_6 would be judged as a wrong answer.
        if (input_6.text.ToString().Equals(string.Empty))
        {
            return;
        }
            

        string input1 = input_1.text.ToString();
        string input2 = input_2.text.ToString();
        string input3 = input_3.text.ToString();
        string input4 = input_4.text.ToString();
        string input5 = input_5.text.ToString();
        string input6 = input_6.text.ToString();
        // The join is exact and case-sensitive. "C"+"A"+"R"+"P"+"E"+"T" matches, but a lowercase
        // label or an extra character fails.
        string concatenated_input = input1 + input2 + input3 + input4 + input5 + input6;


        //  Check valididty of inputs
        if (concatenated_input == "CARPET")
        {
            // The success sequence runs over about four seconds and also saves progress.
            StartCoroutine(ActivationRoutines());
        }
        else
        {
            // The sound and vibration happen at once, while the panel and the clearing of the
            // fields follow in the coroutine.
            StartCoroutine(ActivationRoutine());
            wrong_answer_audioSource.Play();
            Handheld.Vibrate();
        }
    }

    private void Update()
    {
        // On Android the back button is reported as Escape, so it also leads to Home.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }

        // Checked every frame for each of these four panels while it is active.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);

        // Rewriting the label every frame keeps it current after any coin change, including ones
        // made outside this class.
        coin_text.text = DataManger.GetCoins().ToString();
    }


    //Going into home page
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    //Refreshing the current screen
    public void CurrentScreen()
    {
        // Reloading the scene by name recreates this component, so the fields, hidden keys and
        // panels all return to their scene defaults.
        SceneManager.LoadScene("level24");
        btn_audioSource.Play();
    }

    //Going back to level screen
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen3");
        btn_audioSource.Play();

    }


    //going to next level screen
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level25");
        btn_audioSource.Play();
    }


    // Button click sound
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }



    //Erase the text from the panel
    public void EraseTextInputField()
    {
        // Each call empties only the rightmost filled slot. With C, A and R entered, input_3 is
        // cleared. When every slot is empty, nothing changes.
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




    //PopUP _panel_Animation Open
    public void PasswordPopUpAnimation()
    {
        // Trigger names must match parameters on the assigned Animator.
        passwordPad_animator.SetTrigger("open_popup");
    }
    // Panel_Animation Close
    public void PasswordPopUpAnimation_close()
    {
        // Any exception is caught, and its message is read and then discarded.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }
            catch(System.Exception e)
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
    /// The close trigger alone leaves the popup object active; this method deactivates it.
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
        // GetMouseButton is true on every frame the button is held, not only on the press frame.
        // The pointer is tested against the panel's RectTransform using Camera.main.
        if (Input.GetMouseButton(0) && panel.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(
            panel.GetComponent<RectTransform>(),
            Input.mousePosition,
            Camera.main))
        {


            // The password and pause panels close through their animators, while the hint and ad
            // panels are deactivated at once.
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
    /// Hint 1 costs 40 coins once and is free to reopen afterwards. With 50 coins, the first press
    /// leaves 10 and saves the owned state. When hint 2 is also owned, its slide is shown and its
    /// buy button is hidden.
    /// </summary>
    public void Hintbtn()
    {
        if (DataManger.isTwentyfourLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isTwentyfourLevelHint2Acquire())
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
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveTwentyfourLevelHint1State(1);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }

    }



    public void Hint2btn()
    {
        // Costs 60 coins once; an owned hint opens its slide again for nothing. The button is hidden
        // after purchase.
        if (DataManger.isTwentyfourLevelHint2Acquire())
        {
            // Hintbtn shows hint2Slide by activating it directly, whereas this method opens it
            // through the animator trigger.
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveTwentyfourLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }



    /// <summary>
    /// The 40-coin balance check comes first, so with fewer coins the ad panel opens even when
    /// every slot is full. With enough coins and all slots full, nothing is written and nothing is
    /// charged.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)
        {
            // Each slot gets the correct letter for its position, whatever the earlier slots hold.
            // With "C","X" entered, a reveal puts "R" in input_3. Filling input_6 this way fires
            // the answer check.
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "C";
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
                input_4.text = "P";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "E";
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
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }

    }



    // Clear Text Field
    public void ClearFields()
    {
        // Emptying input_6 fires its listener, which returns at once on the empty text.
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        input_6.text = string.Empty;
    }



    // Wrong Answer Animation
    IEnumerator ActivationRoutine()
    {
        // A zero-second wait still defers the panel by at least one frame. The panel then stays up
        // for one second before the fields are emptied.
        yield return new WaitForSeconds(0f);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();
    }



    //correct answer animation
    IEnumerator ActivationRoutines()
    {
        // Timeline after a match: at 1 s the popup hides and the door opens, at 3 s the clear
        // panel appears, and at 4 s the play panel replaces d_active_img. Progress is saved only
        // after that.
        yield return new WaitForSeconds(1f);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();
        yield return new WaitForSeconds(2f);
        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);

        DataManger.SaveCurrentLevel(25);
        // The clear flag is read before it is saved below, so the 5-coin reward is paid only when
        // the flag was not already set.
        if (DataManger.isTwentyFourLevelClear())
        {

        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }

        DataManger.saveTwentyFourLevelClear();
    }



    // Toggle music button

    public void muteBackgroundMusic()
    {
        // updateIcon reads the Muted preference afterwards, so the icon shows whatever that key
        // holds once the toggle returns.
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
