/*
 * A six-letter password puzzle in Unity. Keypad buttons write their label text into the first
 * empty of six input fields, and filling the sixth field checks the joined text against the
 * answer. A correct answer runs a timed coroutine that opens the door, shows the level-clear
 * panel, saves progress and awards coins the first time. A wrong answer flashes a panel, vibrates
 * and clears every field. Coins stored through DataManger pay for hints, letter reveals and a bomb
 * that hides keypad keys, and a short balance opens the ad coin panel instead; each frame the coin
 * label is refreshed, Escape loads Home, and clicks outside an open popup close it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;



public class level42 : MonoBehaviour
{
    /// <summary>
    /// Looked up once in Start with FindObjectOfType, so it is whatever instance already exists in
    /// the loaded scenes; muteBackgroundMusic calls through it.
    /// </summary>
    private Dont_kil_background_music background_Music;
    /// <summary>
    /// Build index of the scene that is active when Start runs.
    /// </summary>
    private int sceneIndex;
    //declaring input objects
    public InputField input_1;
    /// <summary>
    /// The six answer slots, input_1 first through input_6 last; keypad entry, hint letters and
    /// erasing all walk them in this order, and only input_6 has a change listener.
    /// </summary>
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    public InputField input_5;
    public InputField input_6;
    /// <summary>
    /// Keypad keys; BombPressed hides btn2 and btn9 first, then btn8 and btn6, taking those keys
    /// out of play.
    /// </summary>
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;
    //declaring button texts
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text;
    /// <summary>
    /// Coin balance label, rewritten from DataManger after every spend or reward and again every
    /// frame in Update.
    /// </summary>
    public Text coin_text;
    /// <summary>
    /// Label of the last keypad key pressed, handed straight to CheckEmptyField.
    /// </summary>
    string inputValue;
    /// <summary>
    /// passPopUP_Obj and PausePanelObj close through animator triggers, hintPanelObj and
    /// adCoinPanelObj are deactivated directly, and wrongAnswerPanelObj is toggled only by the
    /// wrong-answer coroutine.
    /// </summary>
    public GameObject passPopUP_Obj, levelClearObj, PausePanelObj, hintPanelObj, adCoinPanelObj,wrongAnswerPanelObj;
    /// <summary>
    /// animator plays the door opening through its "open" trigger; the other two drive the password
    /// and pause popups.
    /// </summary>
    public Animator animator, passwordPad_animator,pausePad_animator;
    public AudioClip btn_click_audioClip;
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
    public GameObject hintSlide;
    public GameObject hint2Slide;
    public Animator slidePanel_animator ,slidehint2_animator;
    public Button hint_btn1,hint2_btn;
        /// <summary>
        /// Disabled once the level is cleared, in the same step that activates active_play_panel.
        /// </summary>
        public Image d_active_img;
    public GameObject active_play_panel;
    /// <summary>
    /// Shown by the second successful bomb use.
    /// </summary>
    public GameObject bomb_deactivate;

    // Start is called before the first frame update
    void Start()
    {
        // Find the existing instance of Dont_Kill_Background_Music
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        // Each source gets its clip once here, so the later Play calls need no clip argument.
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;
        // Only input_6 is watched, so the answer is judged when the last slot changes; keypad
        // entry and hint letters fill the first empty slot, so input_6 is reached last. The
        // listener also fires when input_6 is cleared.
        input_6.onValueChanged.AddListener(a => { ValueChangeCheck(); });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
       
        // Initial balance; Update keeps the label current afterwards.
        coin_text.text = DataManger.GetCoins().ToString();

    }
    /// <summary>
    /// Writes the given string to the Unity console and does nothing else.
    /// </summary>
    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }
    /// <summary>
    /// Each use costs 40 coins and hides two keys in a fixed order: btn2 and btn9 while both are
    /// active, then btn8 and btn6 plus showing bomb_deactivate. Once both pairs are gone, or with
    /// under 40 coins, it opens the ad coin panel and hides the password popup. Example: from 100
    /// coins, two uses leave 20 with four keys hidden; a third only opens the ad panel.
    /// </summary>
    public void BombPressed()
    {
        if (btn2.IsActive() && btn9.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn2.gameObject.SetActive(false);
            btn9.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);

            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn8.IsActive() && btn6.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn8.gameObject.SetActive(false);
            btn6.gameObject.SetActive(false);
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
    /// Every keypad handler follows this pattern: the button's label text, not the button itself,
    /// is the character entered, so relabelling a button changes what it types.
    /// </summary>
    public void ButtonOneClick()
    {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    /// <summary>
    /// Shows the level-clear panel and plays its sound; ActivationRoutines also activates
    /// levelClearObj on its own timer.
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
    /// Writes the character into the first empty slot, scanning input_1 to input_6; with all six
    /// filled the press is ignored. Filling input_6 fires its listener, which runs
    /// ValueChangeCheck.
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
    }

    /// <summary>
    /// Runs on every change of input_6. A cleared input_6, as after ClearFields or an erase, skips
    /// the check, so the answer is judged only when the last slot gets a value.
    /// </summary>
    public void ValueChangeCheck()
    {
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
            // Slots are joined in order with no separator, so an empty earlier slot would just
            // make the string shorter.
            string received_field = field_1 + field_2 + field_3 + field_4 + field_5 + field_6;

            // The comparison is exact and case-sensitive: "COFFEE" passes, while "Coffee" or
            // "COFFEF" takes the wrong-answer branch.
            if (received_field == "COFFEE")
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // The sound and vibration happen at once, while the coroutine clears all six
                // fields a second later.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();

            }
        }
    }


    /// <summary>
    /// Runs every frame: Escape, which is also the Android back key in Unity, loads Home; outside
    /// clicks are tested for four popups; and the coin label is reassigned even when unchanged.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);

        coin_text.text = DataManger.GetCoins().ToString();
    }
    // go to the homepage
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    // reload current screen
    public void CurrentScreen()
    {
        // Reloads this level by its fixed scene name, which resets every field and panel to the
        // scene's saved state.
        SceneManager.LoadScene("level42");
        btn_audioSource.Play();
    }

    // go to the levels screen
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen5");
        btn_audioSource.Play();
    }

    // go to the next level
    public void MoveToNextLevel()
    {
        // The next level is the fixed scene name level43, matching the level number saved on
        // clear.
        SceneManager.LoadScene("level43");
        btn_audioSource.Play();
    }
    //btn clik sound
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }
    /// <summary>
    /// Backspace behaviour: clears the last filled slot, checking input_6 back to input_1, and
    /// changes nothing when all are empty. Clearing input_6 fires its listener, which skips the
    /// check because the slot is now empty.
    /// </summary>
    public void EraseTextInputField()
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
    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }

    public void PasswordPopUpAnimation_close()
    {
        // Any exception from setting the trigger is caught and dropped, keeping it from
        // propagating into Update's outside-click check; the message is only kept in a local.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }
        catch (Exception e)
        {
            string error_msg = e.Message.ToString();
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
            string error_msg = e.Message.ToString();
        }
    }
    public void passwordCloseAnimationCompleted()
    {
        // Deactivates the password popup; setting the close trigger alone leaves the object
        // active.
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
    /// Closes a popup while the left button is held at a point outside its RectTransform, tested
    /// against Camera.main. GetMouseButton is true on every held frame, so the close repeats for as
    /// long as the press lasts. The password and pause popups get close triggers, the hint and ad
    /// coin panels are deactivated at once, and inactive panels fail the activeSelf test.
    /// </summary>
    void HideIfClickedOutside(GameObject panel)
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
    /// Hint 1 costs 40 coins once, and saveFourtytwoLevelHint1State records the purchase so later
    /// presses show it free. When hint 1 is owned and hint 2 is too, the second slide is shown and
    /// its buy button hidden. With 30 coins and no hint 1, the ad coin panel opens and the hint
    /// panel closes.
    /// </summary>
    public void Hintbtn()
    {
        if (DataManger.isFourtytwoLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isFourtytwoLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }
        }
        else
        {
            if (DataManger.GetCoins() >= 40)
            {
                hintSlide.gameObject.SetActive(true);
                DataManger.SaveCoins(DataManger.GetCoins() - 40);

               
                coin_text.text = DataManger.GetCoins().ToString();
                DataManger.saveFourtytwoLevelHint1State(1);
            }
            else
            {

                adCoinPanelObj.gameObject.SetActive(true);
                hintPanelObj.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Hint 2 costs 60 coins and opens through the "openSlide" trigger; owning it already makes the
    /// press free. Example: 75 coins leaves 15. Its button is hidden in both the paid and owned
    /// cases, and ownership of hint 1 is not checked here.
    /// </summary>
    public void Hint2btn()
    {

        if (DataManger.isFourtytwoLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");

            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveFourtytwoLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }
    /// <summary>
    /// Reveals, for 40 coins, the answer letter for the first empty slot by position, whatever the
    /// earlier slots hold: with "CX" entered, the next reveal writes "F" into input_3. With all six
    /// full nothing is written and no coins are taken; writing input_6 fires the answer check like
    /// a key press.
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
                input_3.text = "F";

                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "F";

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

    //clear the fields  -----------
    public void ClearFields()
    {
        // Setting input_6 to empty fires ValueChangeCheck, which returns without judging.
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        input_6.text = string.Empty;
    }

    //wrong answer routines

    IEnumerator ActivationRoutine()
    {
        // Wrong-answer flash: the panel shows for one second, then hides before the slots are
        // cleared.
        yield return new WaitForSeconds(0f);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();
    }

    // correct answer routine
    IEnumerator ActivationRoutines()
    {
        // Correct-answer sequence, about four seconds in all: after one second the popup hides and
        // the door opens with sound, two seconds later the level-clear panel shows, and one more
        // second passes before the play panel is enabled and level 43 is saved as current.
        yield return new WaitForSeconds(1f);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();

        yield return new WaitForSeconds(2f);

        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);

        // Saving Level Task -------------------
        DataManger.SaveCurrentLevel(43);
        //the codes below will be performed if the level has not been cleared before 
        if (DataManger.isFourtytwoLevelClear()) { }
        else
        {
            // The 5-coin reward is paid only while isFourtytwoLevelClear is still false;
            // saveFourtytwoLevelClear below marks the level, so replays earn nothing.
            DataManger.SaveCoins(DataManger.GetCoins() + 5);

            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveFourtytwoLevelClear();

    }
    public void muteBackgroundMusic()
    {
        // Call the ToggleSound method on the found instance
        background_Music.ToggleSound();
        // Refreshing the icon after the toggle makes it read the "Muted" preference as it stands
        // after ToggleSound.
        updateIcon();
    }
    public void updateIcon()
    {

        // A missing "Muted" key counts as 0 and shows the music-on sprite; any other value shows
        // the off sprite.
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            // Update the button icon to reflect the current state
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }
        else
        {
            // Update the button icon to reflect the current state
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;
        }


    }



}
