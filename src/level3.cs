/*
 * Runs a four-digit passcode puzzle scene. Keypad buttons write their label text into the first
 * empty field of four InputFields. A listener on the fourth field parses the joined digits as an
 * integer and compares the result with 2143 each time that field changes to a non-empty value. A
 * match starts a timed coroutine that opens the door, shows the clear panel, saves level 4 as
 * current and pays 10 coins on the first clear only. A mismatch flashes a wrong-answer panel and
 * clears the fields. Coins from DataManger pay for key-pair removal, digit reveals and two hints,
 * while Update handles Escape, outside taps and the coin label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class level3 : MonoBehaviour
{
    /// <summary>
    /// Found once in Start and used by muteBackgroundMusic to toggle the music.
    /// </summary>
    private Dont_kil_background_music background_Music;
    int sceneIndex;

    //gameobject password field input
    public InputField input_1;
    /// <summary>
    /// Filled left to right by CheckEmptyField and AddHintTextInputField and emptied right to left
    /// by EraseTextInputField, so the entered digits always form a contiguous prefix.
    /// </summary>
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;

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
    /// A keypad press writes this label text, so the labels are the digits that reach the passcode.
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
    public GameObject active_play_panel;

    //Bomb deactivate
    public GameObject bomb_deactivate;
    public Button bomb_Btn;

    // Start is called before the first frame update
    void Start()
    {
        // Each AudioSource gets its clip here, so later Play calls only replay it.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        //Check Password Input
        input_4.onValueChanged.AddListener(a => {
            ValueChangeCheck();
        });

        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        coin_text.text = DataManger.GetCoins().ToString();
    }


    public void BombPressed ()
    {
        // Each press removes a pair of keys for 40 coins: 0 and 5 first, then 7 and 8. With both
        // pairs gone or fewer than 40 coins, the pad closes and the coin panel opens.
        if( btn0.IsActive() && btn5.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn0.gameObject.SetActive(false);
            btn5.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn7.IsActive() && btn8.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn7.gameObject.SetActive(false);
            btn8.gameObject.SetActive(false);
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
    /// Every keypad handler copies its button label, pushes it into the next empty field and plays
    /// the click. A press that fills the fourth field starts the check before the sound.
    /// </summary>
    public void ButtonOneClick( )
    {

            inputValue = btn1_text.text.ToString();

            CheckEmptyField(inputValue);

            btn_audioSource.Play();

    }

    /// <summary>
    /// Shows the clear panel and plays the clear sound; ActivationRoutines also activates that
    /// panel on its own timer.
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
    /// Writes only into the first empty field. For example, with "2" entered, the next press fills
    /// input_2. With all four filled, the press changes nothing.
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
            // Assigning input_4 fires its onValueChanged listener, which runs the passcode check.
            input_4.text = check_field;
        }

       }

    /// <summary>
    /// Returns at once when the fourth field is empty. Otherwise it joins the fields and parses
    /// them as an integer.
    /// </summary>
    public void ValueChangeCheck()
    {


        if ((input_4.text.ToString()).Equals(string.Empty))
        {
        }
        else
        {

            string field_1 = input_1.text.ToString();
            string field_2 = input_2.text.ToString();
            string field_3 = input_3.text.ToString();
            string field_4 = input_4.text.ToString();
            string Passcode_value = field_1+field_2+field_3+field_4;
            // The comparison is numeric. "2","1","4","3" gives 2143 and succeeds, while
            // "0","2","1","4" parses to 214 and fails.
            if (int.Parse(Passcode_value) == 2143)
            {

                StartCoroutine(ActivationRoutines());



            }

            else
            {

                // The panel and clearing are timed by the coroutine, while the sound and vibration
                // fire at once.
                StartCoroutine(ActivationRoutine());


                wrong_answer_audioSource.Play();

                Handheld.Vibrate();
            }

        }


       
    }

    // Update is called once per frame
    void Update()
    {
        // Tested first, so Escape leaves the level regardless of which panel is open.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }

        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);



        // Redrawn each frame so coin changes show without an explicit refresh.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    public void CurrentScreen()
    {
        // Reloading the scene by name restores the fields, panels and removed keys to their scene
        // state.
        SceneManager.LoadScene("Level3");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levels");
        btn_audioSource.Play();
    }

    public void MoveToLevel4()
    {
        SceneManager.LoadScene("level4");
        btn_audioSource.Play();
    }


    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Backspace behaviour: the last non-empty field is emptied. For example, "2","1","4" becomes
    /// "2","1". With all fields empty, nothing changes.
    /// </summary>
    public void EraseTextInputField()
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

    /// <summary>
    /// Reveals the correct digit for the first empty field for 40 coins each. For example, with
    /// "2","1" entered and 90 coins, input_3 becomes "4" and 50 remain. With all four filled,
    /// nothing is written or charged.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)
        {
            if ((input_1.text.ToString()).Equals(string.Empty))
            {
                input_1.text = "2";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_2.text.ToString()).Equals(string.Empty))
            {
                input_2.text = "1";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_3.text.ToString()).Equals(string.Empty))
            {
                input_3.text = "4";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_4.text.ToString()).Equals(string.Empty))
            {
                // Filling the last field triggers the passcode check just as a keypad press would.
                input_4.text = "3";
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


    //functions for passwordPopup using animations
    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }

    /// <summary>
    /// Starts the close animation only; the pad is deactivated later by
    /// passwordCloseAnimationCompleted. Any exception from the trigger is swallowed.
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
    /// Hides the pad after its close animation, since the trigger alone leaves it active.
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
    /// Fires while the left button or touch is held, the panel is active and the pointer lies
    /// outside the panel's RectTransform relative to Camera.main. Password and pause panels close
    /// by animation, and the hint and coin panels are switched off directly.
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
        // An owned hint 1 costs nothing again and its slide is shown; an owned hint 2 also shows
        // its slide and hides its button. Otherwise 40 coins buy hint 1 and its state is saved.
        if (DataManger.isThirdLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isThirdLevelHint2Acquire())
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
            // Charging and saving the owned state happen only here, so later presses reach the
            // free first branch.
            hintSlide.gameObject.SetActive(true);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirdLevelHint1State(1);
        }

        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    
    }


    public void Hint2btn()
    {
        // Costs 60 coins once: an owned hint 2 opens its slide again for nothing, and the button is
        // hidden after purchase.
        if (DataManger.isThirdLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirdLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }

        else
        {
            adCoinPanelObj.SetActive(true);
            hintPanelObj.SetActive(false);
        }

    }
    /// <summary>
    /// Each assignment fires that field's onValueChanged; input_4's listener sees the empty value
    /// and returns.
    /// </summary>
    public void ClearFields()
    {
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
    }

    /// <summary>
    /// Keeps the wrong-answer panel up for one second, then clears every field so the next attempt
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
    /// Success timeline: 1 s before the pad hides and the door opens with sound, 2 s more before
    /// the clear panel, and 1 s more before the play panel replaces d_active_img and level 4 is
    /// stored, about 4 s in all.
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

        DataManger.SaveCurrentLevel(4);

        // The 10-coin reward is skipped once the level is marked clear, and saveThirdLevelClear
        // marks it, so only the first clear pays.
        if (DataManger.isThirdLevelClear())
        {
            //no coin
        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveThirdLevelClear();
    }




    public void muteBackgroundMusic()
    {
        // The icon is refreshed from the "Muted" PlayerPrefs key right after toggling.
        background_Music.ToggleSound();
        updateIcon();
    }

    public void updateIcon()
    {
        // A missing key defaults to 0 and shows the music-on sprite; any other value shows the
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
