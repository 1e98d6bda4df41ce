/*
 * Runs a seven-letter password puzzle. Keypad buttons copy their label text into the first empty
 * of seven input fields. When the seventh field changes, its listener joins all seven values and
 * compares the result. A match starts a coroutine that opens the door, shows the level-clear
 * panels, records progress and pays a one-time coin reward; a mismatch flashes a wrong-answer
 * panel, vibrates and clears the fields. The bomb, both hints and the single hint letters read and
 * write the coin balance through DataManger, and Update polls every frame for Escape and for
 * clicks outside open popups.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class level49 : MonoBehaviour
{
    /// <summary>
    /// The seven fields make up the password from left to right; CheckEmptyField fills them front
    /// to back and EraseTextInputField clears them back to front.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4, input_5, input_6, input_7;
    /// <summary>
    /// btn2, btn3 and btn8 can be hidden by BombPressed; every button otherwise only contributes
    /// its label text.
    /// </summary>
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;

    /// <summary>
    /// Each btnN_text supplies the character its button enters, so the value added is whatever the
    /// label shows at the moment of the click.
    /// </summary>
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text, coin_text;

    /// <summary>
    /// Holds the most recent button label; it is overwritten on every click and passed straight to
    /// CheckEmptyField.
    /// </summary>
    string inputValue;
    public GameObject passPopUP_Obj, levelClearObj, PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj;

    /// <summary>
    /// animator receives the door "open" trigger, while the other two take the open and close
    /// triggers of the password and pause pads.
    /// </summary>
    public Animator animator, passwordPad_animator, pausePad_animator;

    public AudioClip btn_click_audioClip;
    public AudioSource btn_audioSource;
    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;
    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;
    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;

    //music bg
    private Dont_kil_background_music background_Music;
    public Button musicToggleButton;
    public Sprite music_on_sprite, music_off_sprite;

    //hints
    public GameObject hintSlide, hint2Slide;
    public Animator slidePanel_animator, slidehint2_animator;
    public Button hint_btn1, hint2_btn;

    //level complete
    public Image d_active_img;
    public GameObject active_play_panel;

    public GameObject bomb_deactivate;
    private int sceneIndex;

    // Start is called before the first frame update
    void Start()
    {
        //music bg
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        // Calling updateIcon before any toggle makes the music button sprite match the stored
        // "Muted" preference as soon as the scene loads.
        updateIcon();

        // The clips are assigned once here so that every later Play() call starts the matching
        // sound without reassigning it.
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only input_7 is watched, so the password check runs when the last field changes. That
        // includes the field being cleared, which ValueChangeCheck ignores through its empty test.
        input_7.onValueChanged.AddListener(delegate { ValueChangeCheck(); });

        //save current level...
        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        //coins
        coin_text.text = DataManger.GetCoins().ToString();
    }

    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    //bomb popup btn click
    public void BombPressed()
    {
        // Costs 40 coins per use, in two tiers. While btn2 and btn8 are both visible, a use hides
        // those two; after that, a use hides btn3 and shows bomb_deactivate. Example: 100 coins
        // becomes 60, then 20. When neither branch applies, because coins are short or all three
        // buttons are already hidden, the ad-coin panel replaces the password pad.
        if (btn2.IsActive() && btn8.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn2.gameObject.SetActive(false);
            btn8.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn3.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn3.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();

            //deactivate bomb gif
            bomb_deactivate.SetActive(true);
        }
        else
        {
            //if not sufficiently enoigh coins....
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }

    // ............. BUTTONS ................
    //button one
    public void ButtonOneClick()
    {
        // All ten digit handlers follow the same steps: read the label, place it in the next empty
        // field, then play the click sound.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);

        //button sound clip
        btn_audioSource.Play();
    }

    public void onDoorOpenAnimationFinished()
    {
        // Shows the same level-clear panel that ActivationRoutines also activates on its own
        // timer, here together with the clear sound.
        levelClearObj.gameObject.SetActive(true);
        level_clear_audioSource.Play();
    }

    //button two
    public void ButtonTwoClick()
    {
        inputValue = btn2_text.text.ToString();
        CheckEmptyField(inputValue);

        //button sound clip
        btn_audioSource.Play();
    }

    //button three
    public void ButtonThreeClick()
    {
        inputValue = btn3_text.text.ToString();
        CheckEmptyField(inputValue);

        //button sound clip
        btn_audioSource.Play();
    }

    //button four
    public void ButtonFourClick()
    {
        inputValue = btn4_text.text.ToString();
        CheckEmptyField(inputValue);

        //button sound clip
        btn_audioSource.Play();
    }

    //button five
    public void ButtonFiveClick()
    {
        inputValue = btn5_text.text.ToString();
        CheckEmptyField(inputValue);

        //button sound clip
        btn_audioSource.Play();
    }

    //button six
    public void ButtonSixClick()
    {
        inputValue = btn6_text.text.ToString();
        CheckEmptyField(inputValue);

        //button sound clip
        btn_audioSource.Play();
    }

    //button seven
    public void ButtonSevenClick()
    {
        inputValue = btn7_text.text.ToString();
        CheckEmptyField(inputValue);

        //button sound clip
        btn_audioSource.Play();
    }

    //button eight
    public void ButtonEightClick()
    {
        inputValue = btn8_text.text.ToString();
        CheckEmptyField(inputValue);

        //button sound clip
        btn_audioSource.Play();
    }

    //button nine
    public void ButtonNineClick()
    {
        inputValue = btn9_text.text.ToString();
        CheckEmptyField(inputValue);

        //button sound clip
        btn_audioSource.Play();
    }

    //button zero
    public void ButtonZeroClick()
    {
        inputValue = btn0_text.text.ToString();
        CheckEmptyField(inputValue);

        //button sound clip
        btn_audioSource.Play();
    }

    //check if inputfield is empty and add text into input field
    public void CheckEmptyField(string check_field)
    {
        // Fields are tried first to last, and only the first empty one takes the value; when all
        // seven are filled the click is dropped. Writing into input_7 fires its listener, so the
        // seventh character entered triggers the password check.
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
    /// Does nothing while input_7 is empty. Otherwise the fields are joined in order; for example
    /// "E","X","P","L","A","I","N" gives the expected word and starts ActivationRoutines, and any
    /// other string starts ActivationRoutine with the wrong-answer sound and a vibration.
    /// </summary>
    public void ValueChangeCheck()
    {
        //last field
        if (input_7.text.ToString().Equals(string.Empty))
        {
            //do nothing
        }
        else
        {
            //assign texts into diff variable
            string one = input_1.text.ToString();
            string two = input_2.text.ToString();
            string three = input_3.text.ToString();
            string four = input_4.text.ToString();
            string five = input_5.text.ToString();
            string six = input_6.text.ToString();
            string seven = input_7.text.ToString();
            
            //get combine passwrd
            string password = one + two + three + four + five + six + seven;

            if (password == "EXPLAIN")
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // This routine later clears every field, which sets input_7 to empty and re-enters
                // this method, where the empty test stops it.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
    }

    private void Update()
    {
        // In Unity, KeyCode.Escape is also raised by the Android back button, so this handles
        // both.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Load the Home scene when back button (Escape key) is pressed
            SceneManager.LoadScene("Home");
        }

        // Each panel is checked every frame. Because GetMouseButton reports a held button rather
        // than a new press, the check repeats for every frame a press stays outside a panel.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);

        //coins
        coin_text.text = DataManger.GetCoins().ToString();
    }

    //╒═══════════════════════════════════════════════╕
    //│                Click Functions                │
    //╘═══════════════════════════════════════════════╛
    //load home scene
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    //refresh btnpressed
    public void CurrentScreen()
    {
        // Reloading this scene by name resets fields, popups and hidden buttons to their scene
        // defaults; purchased hints come back only through the DataManger checks in Hintbtn and
        // Hint2btn.
        SceneManager.LoadScene("level49");
        btn_audioSource.Play();
    }
    //back btn pressed
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen6");
        btn_audioSource.Play();
    }

    //forward btn pressed
    public void MoveToNextLevel()
    {
        // Opens the following level, matching the level number stored by SaveCurrentLevel in
        // ActivationRoutines.
        SceneManager.LoadScene("level50");
        btn_audioSource.Play();
    }

    //btn click sound
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    //backspace btn clicked
    public void EraseTextInputField()
    {
        //last field
        if (input_7.text.ToString().Equals(string.Empty))
        { //second last field
            if (input_6.text.ToString().Equals(string.Empty))
            {//third last field
                if (input_5.text.ToString().Equals(string.Empty))
                {//fourth last field
                    if (input_4.text.ToString().Equals(string.Empty))
                    {//fifth last field
                        if (input_3.text.ToString().Equals(string.Empty))
                        {//sixth field
                            if (input_2.text.ToString().Equals(string.Empty))
                            {//first field
                                if (input_1.text.ToString().Equals(string.Empty))
                                {
                                    //do nothing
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

    //animate opening of popuplayer
    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }

    public void PasswordPopUpAnimation_close()
    {
        // Any exception from setting the trigger is caught and only its message is read, so a
        // failed close never interrupts the caller, including HideIfClickedOutside during Update.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }
        catch (System.Exception ex)
        {
            string error_msg = ex.Message.ToString();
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
            string error_msg = ex.Message.ToString();
        }
    }

    //deactivate game objects aftr close animator completed.... called on animation in password pad animator
    public void passwordCloseAnimationCompleted()
    {
        // Hiding the pad only after the close clip has played lets the animation finish;
        // HideIfClickedOutside relies on this, since for both pads it only sets a trigger.
        passPopUP_Obj.gameObject.SetActive(false);
    }

    //deactivate game objects aftr close animator completed.... called on animation in pause pad animator
    public void pauseCloseAnimationCompleted()
    {
        PausePanelObj.gameObject.SetActive(false);
    }

    public void OpenPausePanelAnimation()
    {
        pausePad_animator.SetTrigger("open_pause");
    }

    //close popups if clicked outside
    private void HideIfClickedOutside(GameObject panel)
    {
        // Requires the left button held, the panel active, and the pointer outside the panel's
        // RectTransform as seen by Camera.main. Because a closing pad stays active until its
        // animation event deactivates it, holding outside keeps setting the close trigger each
        // frame. The hint and ad panels are hidden immediately instead.
        if (Input.GetMouseButton(0) && panel.gameObject.activeSelf &&
            !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
            //specify if popup_panel
            if (panel.Equals(passPopUP_Obj))
            {
                PasswordPopUpAnimation_close();
            }
            //specify if pause_panel
            else if (panel.Equals(PausePanelObj))
            {
                PausePopUpAnimation_close();
            }
            //specify if hintPanel
            else if (panel.Equals(hintPanelObj))
            {
                panel.SetActive(false);
            }
            //specify if adCoinPanel
            else if (panel.Equals(adCoinPanelObj))
            {
                panel.SetActive(false);
            }
        }
    }

    //hints
    public void Hintbtn()
    {
        //if Hint1 already refreshed, show slide and deactivate button
        if (DataManger.isFourtynineLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);

            if (DataManger.isFourtynineLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }
            else
            {
                //nothing
            }
        }
        //if new, activate slide and subtract coin
        else if (DataManger.GetCoins() >= 40)
        {
            hintSlide.gameObject.SetActive(true);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            
            //save hint refreshed position....
            DataManger.saveFourtynineLevelHint1State(1);
        }
        //if not sufficiently enoigh coins....
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    //hints
    public void Hint2btn()
    {
        //if enoigh coins....
        if (DataManger.isFourtynineLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");

            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();

            //save hint refreshed position....
            DataManger.saveFourtynineLevelHint2State(1);

            //deactivate hint button
            hint2_btn.gameObject.SetActive(false);
        }
        //if not sufficiently enoigh coins....
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    //add hint letter in inputfield
    public void AddHintTextInputField()
    {
        //check if coin sufficient...
        if (DataManger.GetCoins() >= 40)
        {
            //first field
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "E";

                //deduct coins.....
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }//Second field
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "X";

                //deduct coins.....
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }//third field
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "P";

                //deduct coins.....
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }//fourth field
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "L";

                //deduct coins.....
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }//fifth field
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "A";

                //deduct coins.....
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }//sixth field
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "I";

                //deduct coins.....
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }//seventh field
            else if (input_7.text.ToString().Equals(string.Empty))
            {
                input_7.text = "N";

                //deduct coins.....
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
        }
        //if not sufficiently enoigh coins....
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }
    }

    //clear input fields
    public void ClearFields()
    {
        // Clearing input_7 fires its change listener, which exits because the field is now empty.
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        input_6.text = string.Empty;
        input_7.text = string.Empty;
    }

    /// <summary>
    /// A zero-second wait still suspends the routine until a later frame. The wrong-answer panel
    /// stays up for about one second, during which input_7 is still filled, so keypad clicks find
    /// no empty field; only then are the fields cleared.
    /// </summary>
    private IEnumerator ActivationRoutine()
    {
        yield return new WaitForSeconds(0);
        wrongAnswerPanelObj.SetActive(true);

        yield return new WaitForSeconds(1f);
        wrongAnswerPanelObj.SetActive(false);

        ClearFields();
    }

    /// <summary>
    /// Timeline of about four seconds: a 1 s pause, then the pad hides and the door trigger and
    /// sound start; after 2 s the level-clear panel appears; after 1 s more the image and panel
    /// swap, progress is saved and the reward is paid.
    /// </summary>
    private IEnumerator ActivationRoutines()
    {
        yield return new WaitForSeconds(1f);

        passPopUP_Obj.gameObject.SetActive(false);

        //open door
        animator.SetTrigger("open");

        door_audio_source.Play();


        //Activate level clear
        yield return new WaitForSeconds(2f);
        levelClearObj.SetActive(true);

        yield return new WaitForSeconds(1f);

        d_active_img.enabled = false;
        active_play_panel.SetActive(true);

        //save currentLevel....
        DataManger.SaveCurrentLevel(50);

        //check if level clear.... empty
        if (DataManger.isFourtynineLevelClear())
        {

        }
        //if new coins
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        //save current level completed
        DataManger.saveFourtynineLevelClear();
    }

    //mute bg music
    public void muteBackgroundMusic()
    {
        // The icon is read back from PlayerPrefs after the toggle, so it shows whatever "Muted"
        // value ToggleSound leaves there.
        background_Music.ToggleSound();
        updateIcon();
    }

    //update music icon on screensrespectively....
    public void updateIcon()
    {
        // "Muted" is read with a default of 0, so a missing key shows the music-on sprite.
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
