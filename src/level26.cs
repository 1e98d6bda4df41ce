/*
 * Runs a password-pad puzzle scene. Ten digit buttons type their label text into six input fields
 * in order, and an erase button removes the last filled one. When the sixth field changes to a
 * non-empty value, the six fields are joined and compared with "INSULT". A match starts a timed
 * coroutine that opens the door, shows the level-clear panel, saves level 27 and pays a
 * first-clear reward. A mismatch flashes the wrong-answer panel and clears the fields. Coin
 * purchases (removing key pairs, revealing hint slides, filling the next letter) all read and
 * write the static DataManger store, and popups close when the pointer is held outside them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class level26 : MonoBehaviour
{
    /// <summary>
    /// Looked up by type in Start and used only by muteBackgroundMusic, which assumes one was found
    /// in the scene.
    /// </summary>
    Dont_kil_background_music background_Music;
    private int sceneIndex;
    // values from input fields
    public InputField input_1, input_2, input_3,input_4,input_5,input_6;

    //UI.Button
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;

    //UI.TextView
    public Text btn1_text,btn2_text,btn3_text,btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text;

    // coin counter text
    public Text coin_text;

    // for storing input value
    string inputValue;

    // pass information PUP_UP_PANEL
    public GameObject passPopUP_Obj;

    // level clear pop_up PUP_UP
    public GameObject levelClearObj;

    // pause pop_up PUP_UP
    public GameObject PausePanelObj;

    // hint pop_up PUP_UP
    public GameObject hintPanelObj;

    // ad popup panel PUP_UP
    public GameObject adCoinPanelObj;

    // wrongAnswerPanel pop_up
    public GameObject wrongAnswerPanelObj;

    //animators
    public Animator animator;
    public Animator passwordPad_animator;
    public Animator pausePad_animator;

    // Audio Source for btn clicks
    public AudioClip btn_click_audioClip;
    public AudioSource btn_audioSource;

    //audio clip and audio source for the door
    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;

    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;

    // audio for wrongAnswerPanel_pup_up
    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;

    // muted background music
    public Button musicToggleButton;

    // speaker icons
    public Sprite music_on_sprite;
    public Sprite music_off_sprite;

    // Hinttt button
    public GameObject hintSlide;
    public GameObject hint2Slide;

    public Animator slidePanel_animator;
    public Animator slidehint2_animator;

    // hint_slide_panel button
    public Button hint_btn1;

    // hint2_slide panel button
    public Button hint2_btn;

    public Image d_active_img;
    public GameObject active_play_panel;
    public GameObject bomb_deactivate;
    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        // assign the audio clip to audio source component
        btn_audioSource.clip = btn_click_audioClip;

        door_audio_source.clip = door_audio_clip;

        level_clear_audioSource.clip = level_clear_audioClip;

        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // check to see if input_6 value change and then check if all fileds are filled
        input_6.onValueChanged.AddListener(delegate { ValueChangeCheck(); });

       sceneIndex = SceneManager.GetActiveScene().buildIndex;
        // Shows the stored balance at once; Update keeps rewriting it every frame afterwards.
        coin_text.text = DataManger.GetCoins().ToString();

      

    }

    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    public void BombPressed()
    {

            
        // Each press removes the next pair of keys for 40 coins: first 2 and 5, then 6 and 9. With
        // 100 coins, the first press leaves 60 and the second leaves 20. Once both pairs are
        // hidden, or coins are below 40, control falls to the ad panel instead.
        if(btn2.IsActive() && btn5.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn2.gameObject.SetActive(false);
            btn5.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn6.IsActive() && btn9.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn6.gameObject.SetActive(false);
            btn9.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            // This object is shown only after the second pair is gone, when the bomb has nothing
            // left to remove.
            bomb_deactivate.SetActive(true);
        }
        else
        {
            // Swaps the password pad for the ad-coin panel, so the player sees the coin offer in
            // place of the pad.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }

    public void ButtonOneClick()
    {
        // Every digit button follows this pattern: it sends its visible label, not a fixed digit,
        // to CheckEmptyField, so relabelling a key in the scene changes what it types.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    public void onDoorOpenAnimationFinished()
    {
        // Shows the same level-clear panel that ActivationRoutines turns on, and also plays the
        // clear sound.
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
        // Fills only the first empty field, checking from first to sixth. For example, with
        // input_1 = "4" and the rest empty, the value goes into input_2. When all six are filled,
        // the press is ignored.
        if(input_1.text.ToString().Equals(string.Empty))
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

    public void ValueChangeCheck()
    {
        // An empty sixth field means nothing to check. This branch is also what runs when
        // EraseTextInputField or ClearFields empties input_6 and fires the listener.
        if (input_6.text.ToString().Equals(string.Empty))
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


            // Concatenates in field order, so fields "I","N","S","U","L","T" give "INSULT". Equals
            // here is ordinal and case-sensitive, so "insult" fails.
            string password = field_1+field_2+field_3+field_4+field_5+field_6;
            if (password.Equals("INSULT"))
            {
                // after few seconds then change The scene
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                //call the coroutine
                StartCoroutine(ActivationRoutine());
                // play the wrong anser audio clip
                wrong_answer_audioSource.Play();
                // The failure path plays the sound and vibrates right away, while the coroutine
                // shows the panel and clears the fields after a delay.
                Handheld.Vibrate();
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

        // The Escape key (the back button on Android) leaves straight to the Home scene without
        // playing the click sound.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }
        // Runs every frame for the four popups; the wrong-answer panel is not included and closes
        // only through its own coroutine.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // Rewriting the label every frame keeps it in step with coin changes made anywhere,
        // including outside this script.
        coin_text.text = DataManger.GetCoins().ToString();
    }
    public void Home()
    {
        SceneManager.LoadScene("Home");
        // The click is played after LoadScene is requested. The same order is used in the other
        // scene-changing methods.
        btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        // Reloading this scene by name restarts the level with empty fields and all keys shown.
        SceneManager.LoadScene("level26");
        btn_audioSource.Play();

    }

    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen3");
        btn_audioSource.Play();
    }

    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level27");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    public void EraseTextInputField()
    {

        // Clears the last filled field, checking from the sixth backwards. With fields 1–3 filled,
        // only input_3 is emptied. With all empty, nothing changes.
        if (input_6.text.ToString().Equals(string.Empty))
        {
            if (input_5.text.ToString().Equals(string.Empty))
            {
                if (input_4.text.ToString().Equals(string.Empty))
                {
                    if(input_3.text.ToString().Equals(string.Empty))
                    {
                        if(input_2.text.ToString().Equals(string.Empty))
                        {
                            if(input_1.text.ToString().Equals(string.Empty))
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

    public void PasswordPopUpAnimation()
    {
        // Only sets the animator trigger; showing the pad object itself is left to whatever
        // invokes this.
        passwordPad_animator.SetTrigger("open_popup");
    }

    public void PasswordPopUpAnimation_close()
    {

        try
        {
            // Any exception from setting the trigger is caught and discarded, so calls from
            // HideIfClickedOutside never throw.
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
        catch(System.Exception e)
        {
            e.Message.ToString();
        }
    }

    public void passwordCloseAnimationCompleted()
    {
        // Ends the closing sequence. PasswordPopUpAnimation_close only sets a trigger, so the pad
        // stays active, and click-outside checks keep firing, until this runs.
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
        // Uses the held button state rather than a single click, so the test repeats every frame
        // while the button is down outside an active panel. The panel rectangle is tested in
        // Camera.main's screen space.
        if(Input.GetMouseButton(0) && panel.activeSelf && 
            !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(),Input.mousePosition,Camera.main))
        {
            // Password and pause panels close through their close animations; the hint and ad
            // panels are deactivated at once.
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

    // hinnttt button function
    public void Hintbtn()
    {
        // The first press buys hint 1 for 40 coins and stores its state. Once it is stored,
        // presses show the slide instead, and also show hint 2 if that was bought.
        if (DataManger.isTwentysixLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);

            // Once both hints are owned, the second slide is shown along with the first, and its
            // purchase button is hidden.
            if (DataManger.isTwentysixLevelHint2Acquire())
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
            // Buys hint 1 for 40 coins. Saving its state means later presses take the first branch
            // and show the slide for free.
            hintSlide.gameObject.SetActive(true);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveTwentysixLevelHint1State(1);
        }
        else
        {
            // With under 40 coins and no saved hint, the ad-coin panel replaces the hint panel.
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    public void Hint2btn()
    {
        // Hint 2 costs 60 coins. Once saved as acquired, it reopens the slide for free, and both
        // paths hide the purchase button.
        if (DataManger.isTwentysixLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveTwentysixLevelHint2State(1);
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
        // Writes the correct letter for the first empty position at 40 coins per letter. For
        // example, with 100 coins and only input_1 filled, input_2 becomes "N" and 60 coins
        // remain. When all six are filled, nothing is written or charged. Filling input_6 here
        // triggers the password check like a typed key.
        if(DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "I";
                // update the decrease
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "N";
                // update the decrease
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "S";
                // update the decrease
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "U";
                // update the decrease
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "L";
                // update the decrease
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "T";
                // update the decrease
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
        // Emptying input_6 fires the onValueChanged listener, but ValueChangeCheck then sees an
        // empty field and does nothing.
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        input_6.text = string.Empty;
    }
    IEnumerator ActivationRoutine()
    {

        // A zero-second wait still delays the panel to a later frame rather than showing it in the
        // same call.
        yield return new WaitForSeconds(0f);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        wrongAnswerPanelObj.SetActive(false);
        // The wrong entry stays visible for the one second the panel is shown, then all six fields
        // are cleared for a new attempt.
        ClearFields();
        
    }

    /// <summary>
    /// Success timeline: after 1 s the pad closes, the door trigger fires and its sound plays. At 3
    /// s the level-clear panel appears. At 4 s the play panel is shown, and progress and reward are
    /// saved.
    /// </summary>
    IEnumerator ActivationRoutines()
    {
        yield return new WaitForSeconds(1f);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        // play the audio to depict dooropening
        door_audio_source.Play();
        yield return new WaitForSeconds(2f);
        levelClearObj.SetActive(true);

        yield return new WaitForSeconds(1f);
           d_active_img.enabled = false;
            active_play_panel.SetActive(true);
        // Sets the current level to 27 on every clear, including replays.
        DataManger.SaveCurrentLevel(27);

        // The 5-coin reward is paid only when this level has not been recorded as cleared. The
        // clear is recorded after the check, so replays pay nothing.
        if (DataManger.isTwentySixLevelClear())
        {
            // do nothing
        }
        else
        {
            // increase coin by 5
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveTwentySixLevelClear();


    }

    // music toggle btn
    public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        // The icon is chosen from the "Muted" pref, so it is refreshed right after the toggle
        // call.
        updateIcon();
    }

    public void updateIcon()
    {
        // A missing "Muted" key reads as 0, so the music-on sprite is the default.
        if(PlayerPrefs.GetInt("Muted",0)==0)
        {
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }
        else
        {
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;
        }
    }
}
