/*
 * Runs a six-letter passcode puzzle scene. Keypad buttons write their label text into the first
 * empty field of six InputFields. A listener on the sixth field compares the joined entry with
 * "OFFICE" each time that field changes to a non-empty value. A match starts a timed coroutine
 * that hides the pad, opens the door, shows the clear panel, saves progress and pays a one-time
 * reward. A mismatch flashes a wrong-answer panel and clears the fields. Coins are read and
 * written through DataManger and pay for key removal, letter reveals and two hints; Update sends
 * Escape to Home, closes panels tapped outside and redraws the coin label each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class level29 : MonoBehaviour
{
    /// <summary>
    /// Found once in Start; muteBackgroundMusic calls into it, so it must exist in the loaded
    /// scenes by then.
    /// </summary>
    private Dont_kil_background_music background_Music;
    int sceneIndex;

    //gameobject password field input
    public InputField input_1;
    /// <summary>
    /// The fields are filled left to right by CheckEmptyField and AddHintTextInputField, and
    /// emptied right to left by EraseTextInputField, so they always fill as a contiguous prefix.
    /// </summary>
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    public InputField input_5;
    public InputField input_6;

    //button type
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

    //button value
    public Text btn1_text;
    /// <summary>
    /// A keypad press writes the label shown on its button, so the label text is the value that
    /// ends up in the passcode.
    /// </summary>
    public Text btn2_text;
    public Text btn3_text;
    public Text btn4_text;
    public Text btn5_text;
    public Text btn6_text;
    public Text btn7_text;
    public Text btn8_text;
    public Text btn9_text;
    public Text btn0_text;

    //Coin Display Text
    public Text coin_text;

    //button value text
    private string inputValue;

    //Gameobject for password
    public GameObject passPopUP_Obj;
    /// <summary>
    /// Activated either by ActivationRoutines after the door opens or by
    /// onDoorOpenAnimationFinished.
    /// </summary>
    public GameObject levelClearObj;

    //Pause panel
    public GameObject PausePanelObj;

    //Showing Hint in Panel obj
    public GameObject hintPanelObj;

    //Panel for not enough coin
    public GameObject adCoinPanelObj;

    //Panel for wrong answer
    public GameObject wrongAnswerPanelObj;

    //animator for door and popup
    public Animator animator;
    public Animator passwordPad_animator;
    public Animator pausePad_animator;

    //game sound effects
    public AudioClip btn_click_audioClip;
    public AudioSource btn_audioSource;
    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;
    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;
    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;

    //game sound effects
    public Button musicToggleButton;
    public Sprite music_on_sprite;
    public Sprite music_off_sprite;

    //Hint off/on
    public GameObject hintSlide;
    public GameObject hint2Slide;

    //Hint panels animator
    public Animator slidePanel_animator;
    public Animator slidehint2_animator;

    //Hint Button
    public Button hint_btn1;
    public Button hint2_btn;

    //Active image
    public Image d_active_img;  //after door animation
    /// <summary>
    /// Shown in place of d_active_img at the end of ActivationRoutines.
    /// </summary>
    public GameObject active_play_panel;

    //Bomb deactivate
    public GameObject bomb_deactivate;

    /// <summary>
    /// Each AudioSource gets its clip here, so later Play calls only need to replay it.
    /// </summary>
    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();


        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        //Check Password Input
        input_6.onValueChanged.AddListener(a => {
            ValueChangeCheck();
        });

        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        coin_text.text = DataManger.GetCoins().ToString();
    }

    /// <summary>
    /// Writes the given string to the Unity console.
    /// </summary>
    void SubmitName (string arg0)
    {
        Debug.Log(arg0);
    }

    /// <summary>
    /// Example with 100 coins: the first press removes keys 0 and 6 (60 left), and the second
    /// removes 1 and 7 and shows bomb_deactivate (20 left). A third press finds both pairs inactive
    /// and opens the coin panel while closing the pad. That also happens earlier if coins are below
    /// 40.
    /// </summary>
    public void BombPressed ()
    {
        if( btn0.IsActive() && btn6.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn0.gameObject.SetActive(false);
            btn6.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn1.IsActive() && btn7.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn1.gameObject.SetActive(false);
            btn7.gameObject.SetActive(false);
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
    /// Every keypad handler follows this shape: copy the button label, push it into the next empty
    /// field, then play the click. Filling the sixth field can already have started the passcode
    /// check before the sound plays.
    /// </summary>
    public void ButtonOneClick( )
    {

            inputValue = btn1_text.text.ToString();

            CheckEmptyField(inputValue);

            btn_audioSource.Play();

    }

    /// <summary>
    /// Does the same reveal that ActivationRoutines does on its timer, and also plays the clear
    /// sound.
    /// </summary>
    public void onDoorOpenAnimationFinished ()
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
    /// Writes into the first empty field only. For example, with "O" and "F" entered, the next
    /// press goes to input_3. Once all six hold text, further presses change nothing.
    /// </summary>
    public void CheckEmptyField(string check_field)
    {

        if ((input_1.text.ToString()).Equals(string.Empty))
        {
            input_1.text = check_field;
        }
        else if ((input_2.text.ToString()).Equals(string.Empty))
        {
            input_2.text = check_field;
        }
        else if ((input_3.text.ToString()).Equals(string.Empty))
        {
            input_3.text = check_field;
        }
        else if ((input_4.text.ToString()).Equals(string.Empty))
        {
            input_4.text = check_field;
        }
        else if ((input_5.text.ToString()).Equals(string.Empty))
        {
            input_5.text = check_field;
        }
        else if ((input_6.text.ToString()).Equals(string.Empty))
        {
            // Assigning the text fires input_6's onValueChanged listener, so the passcode check
            // runs as part of this assignment.
            input_6.text = check_field;
        }

        }

    /// <summary>
    /// Returns at once when the sixth field is empty, which covers erasing and clearing. Otherwise
    /// it joins the six fields and compares them with an exact, case-sensitive string match. For
    /// example, "O","F","F","I","C","E" gives "OFFICE" and starts the success routine; "OFFICF"
    /// takes the wrong-answer path.
    /// </summary>
    public void ValueChangeCheck()
    {


        if ((input_6.text.ToString()).Equals(string.Empty))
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

            string Passcode_value = field_1+field_2+field_3+field_4+field_5+field_6;
            if (Passcode_value == "OFFICE")
            {

                StartCoroutine(ActivationRoutines());



            }

            else
            {

                // The panel and field clearing run on a timer in the coroutine, while the sound
                // and vibration fire immediately.
                StartCoroutine(ActivationRoutine());


                wrong_answer_audioSource.Play();

                // Vibrates on handheld devices.
                Handheld.Vibrate();
            }

        }


       
    }

    // Update is called once per frame
    void Update()
    {
        // Checked before the panel handling, so Escape leaves the scene whatever panel is open.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }

        // Each call inspects only its own panel, so their order does not change the result.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);



        // Redrawn each frame so coin changes made anywhere show up without an explicit refresh.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    public void Home()
    {
        SceneManager.LoadScene("Home");
        // LoadScene takes effect at the end of the frame, so this Play call still runs.
        btn_audioSource.Play();
    }
    public void CurrentScreen()
    {
        // Reloading by name resets the fields, panels and key removals for the level.
        SceneManager.LoadScene("level29");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen4");
        btn_audioSource.Play();
    }

    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level30");
        btn_audioSource.Play();
    }


    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Acts as a backspace that empties the last non-empty field. For example, with "O","F","F"
    /// entered, input_3 is cleared. With every field empty it does nothing.
    /// </summary>
    public void EraseTextInputField()
    {
        if ((input_6.text.ToString()).Equals(string.Empty))
        {
            if ((input_5.text.ToString()).Equals(string.Empty))
            {
                if ((input_4.text.ToString()).Equals(string.Empty))
                {
                    if ((input_3.text.ToString()).Equals(string.Empty))
                    {
                        if ((input_2.text.ToString()).Equals(string.Empty))
                        {
                            if ((input_1.text.ToString()).Equals(string.Empty))
                            {
                                //this is cleared field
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
            // Emptying input_6 fires its listener, and ValueChangeCheck returns on the empty
            // value.
            input_6.text = string.Empty;
        }

    }

    //functions for passwordPopup using animations
    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }

    /// <summary>
    /// Only starts the closing animation; the pad stays active until
    /// passwordCloseAnimationCompleted runs. Any exception from the trigger is caught and
    /// discarded.
    /// </summary>
    public void PasswordPopUpAnimation_close()
    {
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }catch(System.Exception e)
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
    /// Deactivates the pad after its close animation, since the close trigger alone does not hide
    /// it.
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
    /// Acts while the left button or touch is held, the panel is active and the pointer lies
    /// outside the panel's RectTransform as seen from Camera.main. The password and pause panels
    /// close through their animations, while the hint and coin panels are deactivated at once.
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


    //Hint
    public void Hintbtn()
    {
        // If hint 1 is already owned, no coins are charged and its slide is shown. Hint 2's slide is
        // also shown, and its button hidden, when hint 2 is owned. Otherwise hint 1 costs 40 and its owned
        // state is saved.
        if (DataManger.isTwentynineLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isTwentynineLevelHint2Acquire())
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
            // The charge and the saved owned state happen only on this branch, so later presses
            // take the first branch for free.
            hintSlide.gameObject.SetActive(true);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveTwentynineLevelHint1State(1);
        }

        else
        {
            // Short of 40 coins, the hint panel is swapped for the coin panel.
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    
    }


    public void Hint2btn()
    {
        // Hint 2 costs 60 once; an owned hint 2 opens its slide again for nothing. The button is
        // hidden after purchase.
        if (DataManger.isTwentynineLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveTwentynineLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }

        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }

    }
    /// <summary>
    /// Each call reveals the correct letter for the first empty field, for 40 coins. For example,
    /// with "O" entered and 100 coins, input_2 becomes "F" and 60 remain. With all fields filled,
    /// nothing is written and nothing is charged. The letter depends only on the position, not on
    /// what earlier fields hold.
    /// </summary>
    public void AddHintTextInputField() 
    {
        if (DataManger.GetCoins() >= 40)
        {
            if ((input_1.text.ToString()).Equals(string.Empty))
            {
                input_1.text = "O";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_2.text.ToString()).Equals(string.Empty))
            {
                input_2.text = "F";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_3.text.ToString()).Equals(string.Empty))
            {
                input_3.text = "F";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_4.text.ToString()).Equals(string.Empty))
            {
                input_4.text = "I";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_5.text.ToString()).Equals(string.Empty))
            {
                input_5.text = "C";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_6.text.ToString()).Equals(string.Empty))
            {
                // Filling the last field fires the passcode check like a keypad press would.
                input_6.text = "E";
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
    /// Each assignment fires that field's onValueChanged; input_6's listener sees an empty value
    /// and does nothing.
    /// </summary>
    public void ClearFields()
    {
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        input_6.text = string.Empty;
    }

    /// <summary>
    /// Shows the wrong-answer panel for one second, then empties all fields so the next attempt
    /// starts at input_1.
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
    /// Timeline on success: after 1 s the pad hides and the door opens with sound, after 2 s more
    /// the clear panel shows, and after 1 s more the play panel replaces d_active_img and progress
    /// is saved, about 4 s in total.
    /// </summary>
    IEnumerator ActivationRoutines()
    {
        yield return new WaitForSeconds(1.0f);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();

        yield return new WaitForSeconds(2.0f);
        levelClearObj.SetActive(true);

        yield return new WaitForSeconds(1.0f);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);

        DataManger.SaveCurrentLevel(29);
        DataManger.SaveCurrentLevel(30);

        // The 5-coin reward is paid only when the level was not yet marked clear;
        // saveTwentyNineLevelClear then marks it, so replays earn nothing.
        if (DataManger.isTwentyNineLevelClear())
        {
            //no coin
        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveTwentyNineLevelClear();
    }




    public void muteBackgroundMusic()
    {
        // updateIcon reads the "Muted" PlayerPrefs key right after the toggle to pick the sprite.
        background_Music.ToggleSound();
        updateIcon();
    }

    public void updateIcon()
    {
        // A missing key counts as 0, which shows the music-on sprite; any other value shows the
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
