/*
 * Runs one puzzle level in which the player spells an eight-letter answer, one letter per input
 * field, using a ten-key keypad or paid letter hints. Keypad presses and hints fill the first
 * empty field from left to right. Erase clears the last filled field. A listener on the eighth
 * field checks the whole answer once that field gets text. Coins, hint ownership, level progress
 * and the clear flag are read from and written to DataManger, and each purchase then refreshes
 * coin_text. Each frame the level also handles Escape and closes any open panel when the mouse is
 * held outside it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class level40 : MonoBehaviour
{
    private Dont_kil_background_music background_Music;
    private int sceneIndex;
    /// <summary>
    /// The eight fields hold the answer in order: input_1 is filled first and input_8 last, by both
    /// CheckEmptyField and AddHintTextInputField.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4, input_5, input_6, input_7, input_8;
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8,btn9,btn0;
    /// <summary>
    /// Each label's text is what its button types, so the letters on the keypad come from these
    /// labels rather than from fixed values in code.
    /// </summary>
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text;
    public Text coin_text;
    /// <summary>
    /// Holds the label text of the last key pressed; its only use is to be passed on to
    /// CheckEmptyField.
    /// </summary>
    private string inputValue;
    public GameObject passPopUP_Obj = null, levelClearObj = null, PausePanelObj = null, hintPanelObj = null;
    public GameObject adCoinPanelObj;
    public GameObject wrongAnswerPanelObj;
    public Animator animator, passwordPad_animator, pausePad_animator;
    public AudioClip btn_click_audioClip;
    public AudioSource btn_audioSource;
    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;
    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;
    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;
    public Button musicToggleButton;
    public Sprite music_on_sprite,music_off_sprite;
    public GameObject hintSlide, hint2Slide;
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
        // Each source gets its clip once here, so the later Play() calls need no clip argument.
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;
        // Only the eighth field is watched because fields fill strictly left to right, so text in
        // input_8 means the keypad or hint path has already filled all eight.
        input_8.onValueChanged.AddListener(delegate { ValueChangeCheck(); });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();
    }

    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    public void BombPressed()
    {
        // The first purchase hides keys 4 and 7 for 40 coins. Once both are hidden, the next
        // purchase hides key 0 and shows bomb_deactivate. For example, 100 coins become 60 and
        // then 20, and a third press opens the ad coin panel.
        if (btn4.IsActive()&& btn7. IsActive() &&DataManger.GetCoins() >= 40)
        {
            btn4.gameObject.SetActive(false);
            btn7.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn0.IsActive()&& DataManger.GetCoins() >= 40)
        {
            btn0.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            bomb_deactivate.SetActive(true);
        }
        else
        {
            // This branch runs when coins are short or no bomb step is left: it swaps the password
            // popup for the ad coin panel.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }

    public void ButtonOneClick()
    {
        // Every digit handler follows this pattern. When all eight fields are full,
        // CheckEmptyField ignores the letter, but the click sound still plays.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();

    }
    public void onDoorOpenAnimationFinished()
    {
        // Shows the level-clear panel and plays its clip. ActivationRoutines also activates
        // levelClearObj on its own timer.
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
    /// Writes check_field into the first empty field and does nothing when all eight are full.
    /// Writing input_8 fires its onValueChanged listener, so the answer check runs during this
    /// call.
    /// </summary>
    public void CheckEmptyField(string check_field)
    {
        if ((input_1.text.ToString()).Equals(string.Empty)){
            input_1.text = check_field;
        }
        else if ((input_2.text.ToString()).Equals(string.Empty)) {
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
            input_6.text = check_field;
        }
        else if ((input_7.text.ToString()).Equals(string.Empty))
        {
            input_7.text = check_field;
        }
        else if ((input_8.text.ToString()).Equals(string.Empty))
        {
            input_8.text = check_field;
        }
    }
    public void ValueChangeCheck()
    {
        // Clearing the fields also fires this listener, and this early return keeps an emptied
        // input_8 from counting as a wrong answer.
        if ((input_8.text.ToString()).Equals(string.Empty))
        {
            return;
        }
        else
        {
            string one = input_1.text.ToString();
            string two = input_2.text.ToString();
            string three = input_3.text.ToString();
            string four = input_4.text.ToString();
            string five = input_5.text.ToString();
            string six = input_6.text.ToString();
            string seven = input_7.text.ToString();
            string eight = input_8.text.ToString();
            // The answer is correct only when the eight field texts joined in order exactly equal
            // the expected word, with case mattering. Any other result starts the wrong-answer
            // routine.
            string concantenate_string =one+two+three+four+five+six+seven+eight;
            if (concantenate_string == "COCKTAIL")
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // The routine shows the wrong-answer panel for one second and then clears every
                // field. The sound and vibration start at once, without waiting for it.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }

        }

    }
    // Update is called once per frame
    void Update()
    {
        // Escape goes straight to the Home scene from any state of this level.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }
        // These run every frame for each of the four panels, so a held press outside an open panel
        // closes it.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // The coin count is rewritten every frame, so any change to the stored coins appears even
        // where a method does not refresh the label itself.
        coin_text.text = DataManger.GetCoins().ToString();

    }
    public void Home()
    {
        SceneManager.LoadScene("Home");
        // SceneManager.LoadScene finishes loading on a later frame, so the click sound below still
        // starts from this scene.
        btn_audioSource.Play();
    }
    public void CurrentScreen()
    {
        // Reloads this level by scene name, which resets every field and key to its state in the
        // scene.
        SceneManager.LoadScene("level40");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen5");
        btn_audioSource.Play();
    }
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level41");
        btn_audioSource.Play();
    }
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }
    public void EraseTextInputField()
    {
        // Checks from the eighth field backwards and clears only the last non-empty one. For
        // example, with fields 1 to 3 filled, input_3 is cleared. When all are empty, nothing
        // happens.
        if ((input_8.text.ToString()).Equals(string.Empty))
        {
            if ((input_7.text.ToString()).Equals(string.Empty))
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
            // Clearing input_8 fires the answer listener, which returns at once on the empty
            // field.
            input_8.text = string.Empty;
        }
    }
    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");

    }
    public void PasswordPopUpAnimation_close()
    {
        // Any exception from SetTrigger is caught and dropped, so Update's outside-click path
        // keeps running.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");

        }
        catch (System.Exception e)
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

    public void passwordCloseAnimationCompleted()
    {
        // The close trigger only starts an animation; the popup object stays active until this
        // method deactivates it.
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
        // All three conditions must hold: the left button is held this frame, the panel is active,
        // and the pointer lies outside the panel's rect as seen through Camera.main.
        if (Input.GetMouseButton(0) && panel.activeSelf
            && !RectTransformUtility.RectangleContainsScreenPoint(
                panel.GetComponent<RectTransform>(),
                Input.mousePosition,
                Camera.main))
        {
            // Password and pause panels close through their close animations, while the hint and
            // ad panels are deactivated at once.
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
    /// Hint 1 costs 40 coins, and its bought state is stored through DataManger, so it is charged
    /// once. After it is bought, a press shows the first slide. If hint 2 is also owned, the same
    /// press shows the second slide and hides its button.
    /// </summary>
    public void Hintbtn()
    {
        if (DataManger.isFourtyLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isFourtyLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }
            else
            {
                return;
            }
        }
        else
        {
            // With 50 coins, buying hint 1 leaves 10. With 30, the ad coin panel opens in place of
            // the hint panel.
            if (DataManger.GetCoins() >= 40)
            {
                hintSlide.gameObject.SetActive(true);
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
                // Storing 1 makes later presses take the owned branch above, so hint 1 is charged
                // only once.
                DataManger.saveFourtyLevelHint1State(1);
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
        
            // An owned hint 2 replays its slide with no charge. Otherwise it costs 60, so 100
            // coins become 40. In both cases its button is hidden afterwards.
            if (DataManger.isFourtyLevelHint2Acquire())
            {
                slidehint2_animator.SetTrigger("openSlide");
                hint2_btn.gameObject.SetActive(false);
            }
            else if (DataManger.GetCoins() >= 60)
            {
                slidehint2_animator.SetTrigger("openSlide");
                DataManger.SaveCoins(DataManger.GetCoins() - 60);
                coin_text.text = DataManger.GetCoins().ToString();
                DataManger.saveFourtyLevelHint2State(1);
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
        // Each purchase places the correct answer letter in the first empty field for 40 coins.
        // Letters already in earlier fields are kept, even wrong ones. For example, with two
        // fields filled and 120 coins, input_3 gets its letter and 80 coins remain.
        if (DataManger.GetCoins() >= 40)
        {
            if ((input_1.text.ToString()).Equals(string.Empty))
            {
                input_1.text = "C";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_2.text.ToString()).Equals(string.Empty))
            {
                input_2.text = "O";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_3.text.ToString()).Equals(string.Empty))
            {
                input_3.text = "C";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_4.text.ToString()).Equals(string.Empty))
            {
                input_4.text = "K";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_5.text.ToString()).Equals(string.Empty))
            {
                input_5.text = "T";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_6.text.ToString()).Equals(string.Empty))
            {
                input_6.text = "A";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_7.text.ToString()).Equals(string.Empty))
            {
                input_7.text = "I";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if ((input_8.text.ToString()).Equals(string.Empty))
            {
                input_8.text = "L";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
        }
        else
        {
            // When coins are below 40, the password popup is swapped for the ad coin panel even if
            // every field is already full.
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Empties all eight fields. The change to input_8 fires the answer listener, which returns on
    /// the empty field.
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
    }
    IEnumerator ActivationRoutine()
    {
        // A zero wait still defers the panel until the next frame after the wrong answer.
        yield return new WaitForSeconds(0f);

        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        wrongAnswerPanelObj.SetActive(false);

        ClearFields();
    }
    IEnumerator ActivationRoutines()
    {
        // The clear sequence takes four seconds: after one second the popup hides and the door
        // opens with its sound, after two more the clear panel shows, and after a final second the
        // play panel replaces the image.
        yield return new WaitForSeconds(1f);
        passPopUP_Obj.gameObject.SetActive(false);

        animator.SetTrigger("open");
        door_audio_source.Play();
        yield return new WaitForSeconds(2f);
        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);

        // The next level is saved on every clear, including replays.
        DataManger.SaveCurrentLevel(41);
        // The clear flag is set only after this check, so the five-coin reward is paid once. For
        // example, 100 coins become 105 on the first clear and stay 100 on a replay.
        if (DataManger.isFourtyLevelClear())
        {

        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }

        DataManger.saveFourtyLevelClear();
    }

    public void muteBackgroundMusic()
    {
        // The icon is then set from the stored "Muted" preference, not from the music object
        // directly.
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
        // A missing key reads as 0, so the music-on sprite shows until a non-zero value is stored.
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
