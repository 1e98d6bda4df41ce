/*
 * Runs one Unity puzzle scene where the player types a seven-character answer with a ten-button
 * keypad. Each key press copies that button's label into the first empty of seven input fields,
 * and a listener on the last field checks the joined text once it fills. A correct answer starts a
 * timed sequence that opens the door, shows the level-clear panels, saves progress and pays a
 * reward on the first clear. A wrong answer flashes a panel and then empties the fields. Coins
 * stored through DataManger pay for removing keys, hints and revealed letters; when the balance is
 * too low, the coin panel opens instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scene controller whose public methods are meant to be bound to UI button events and animation
/// events.
/// </summary>
public class level32 : MonoBehaviour
{
    private Dont_kil_background_music background_Music;
    int sceneIndex;
    /// <summary>
    /// The seven answer slots, filled left to right; the answer is the seven texts joined in order.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4, input_5, input_6, input_7;
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;
    /// <summary>
    /// The keypad buttons' label texts, which are what gets typed, plus the coin counter that
    /// several methods rewrite after every balance change.
    /// </summary>
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text, coin_text;
    string inputValue;
    public GameObject passPopUP_Obj, levelClearObj, PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj;
    public Animator animator, passwordPad_animator, pausePad_animator;
    public AudioClip btn_click_audioClip, door_audio_clip, level_clear_audioClip, wrong_answer_audioClip;
    public AudioSource btn_audioSource, door_audio_source, level_clear_audioSource, wrong_answer_audioSource;
    public Button musicToggleButton;
    public Sprite music_on_sprite, music_off_sprite;
    public GameObject hintSlide, hint2Slide;
    public Animator slidePanel_animator, slidehint2_animator;
    public Button hint_btn1, hint2_btn;
    public Image d_active_img;
    public GameObject active_play_panel, bomb_deactivate;

    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;
        // Only the last slot is watched, so the answer is checked only when input_7 changes, not
        // when earlier slots change.
        input_7.onValueChanged.AddListener(a => ValueChangeCheck());
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();
    }

    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    public void BombPressed()
    {

        // Each press costs 40 coins and hides one pair of keys: first 3 and 1, then 0 and 7. After
        // both pairs are hidden, later presses fall through to the else branch and open the coin
        // panel even if the balance is enough.
        if (btn3.IsActive() && btn1.IsActive() && DataManger.GetCoins() >= 40)
        { 
            btn3.gameObject.SetActive(false);
            btn1.gameObject.SetActive(false);

            //// deduct coins
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }

        else if (btn0.IsActive() && btn7.IsActive() && DataManger.GetCoins() >= 40)
        { 
            btn0.gameObject.SetActive(false);
            btn7.gameObject.SetActive(false);

            //// deduct coins
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();

            // This object is shown only on the second pair's removal.
            bomb_deactivate.SetActive(true);

        }
        else
        {
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }




    }

    public void ButtonOneClick()
    {
        // The typed value is the button's current label, not a fixed digit, so relabeling a button
        // changes what it types.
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

    /// <summary>
    /// Writes the value into the first empty slot, checking input_1 through input_7 in order. For
    /// example, with slots 1–3 filled it writes to input_4. When all seven are filled the value is
    /// dropped.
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
    }

    public void ValueChangeCheck()
    {
        // An empty input_7 means the slot was just cleared by erase or reset, so there is nothing
        // to check. This also stops ClearFields from starting a second check.
        if (input_7.text.ToString().Equals(string.Empty))
        {

        }
        else
        {

            var letter1 = input_1.text.ToString();
            var letter2 = input_2.text.ToString();
            var letter3 = input_3.text.ToString();
            var letter4 = input_4.text.ToString();
            var letter5 = input_5.text.ToString();
            var letter6 = input_6.text.ToString();
            var letter7 = input_7.text.ToString();

            // The answer is the plain concatenation, compared case-sensitively by ==.
            var password = letter1 + letter2 + letter3 + letter4 + letter5 + letter6 + letter7;

            if (password == ("ICEBERG"))
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // The wrong-answer sound and vibration start at once, while the panel appears from
                // the coroutine's next frame.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }

        }
    }

    // Update is called once per frame
    void Update()
    {
        // Escape, which is also the Android back button, leaves the level straight to the Home
        // scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");

        }

        //// some panels are active but when clicked outside them they are no longer active

        HideIfClickedOutside(passPopUP_Obj);
        // These checks run every frame, so holding the mouse outside a panel keeps resending its
        // close trigger until the panel is deactivated.
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);



        // The counter is refreshed every frame from storage, so it catches up even if a method
        // forgets to update it.
        coin_text.text = DataManger.GetCoins().ToString();

    }
    public void Home()
    {

        // LoadScene takes effect later in the frame, so the Play call after it still runs.
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();

    }

    public void CurrentScreen()
    {

        SceneManager.LoadScene("level32");
        btn_audioSource.Play();

    }

    public void GotoLevelsScreen()
    {

        SceneManager.LoadScene("levelScreen4");
        btn_audioSource.Play();

    }

    public void MoveToNextLevel()
    {

        SceneManager.LoadScene("level33");
        btn_audioSource.Play();

    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();

    }

    public void EraseTextInputField()
    {
        // Clears only the last filled slot, checking from input_7 back to input_1, so it acts as a
        // backspace. With slots 1–4 filled it empties input_4. When every slot is empty it does
        // nothing.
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
            // Clearing input_7 raises its change listener, but ValueChangeCheck returns early on
            // an empty value.
            input_7.text = string.Empty;
        }

    }

    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }

    public void PasswordPopUpAnimation_close()
    {
        // Any exception from setting the trigger is caught and discarded, so an outside click
        // never stops Update.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }catch(System.Exception ex)
        {
            ex.Message.ToString();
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
            ex.Message.ToString();
        }
    }

    public void passwordCloseAnimationCompleted()
    {

        // The close methods only set an animator trigger; the panel stays active, and so stays
        // subject to outside-click checks, until this deactivation runs.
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
        // Closes a panel only when the left button is held, the panel itself is active, and the
        // pointer lies outside its rect as seen by the main camera.
        if (Input.GetMouseButton(0) && panel.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
            // The password and pause panels close through their animators, while the hint and coin
            // panels are switched off immediately.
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

    public void Hintbtn()
    {
        // Once hint 1 is bought, its slide is shown again here. If hint 2 is also bought, its slide
        // is shown too and its button hidden, so neither can be bought twice.
        if (DataManger.isThirtytwoLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isThirtytwoLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }
            else
            {

            }

        }
        else
        {
            //// deduct coins
            if (DataManger.GetCoins() >= 40)
            {
                // The first hint costs 40 coins and is recorded with state 1, so the next call
                // takes the free branch above.
                hintSlide.gameObject.SetActive(true);

                //// deduct coins
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
                DataManger.saveThirtytwoLevelHint1State(1);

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

        //// deduct coins
        if (DataManger.isThirtytwoLevelHint2Acquire())
        {
            // Once hint 2 has been bought it reopens for free, and its button is hidden again so
            // it cannot be bought twice.
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            // The second hint costs 60 coins rather than 40.
            slidehint2_animator.SetTrigger("openSlide");

            //// deduct coins
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirtytwoLevelHint2State(1);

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
        // Each revealed letter costs 40 coins and goes into the first empty slot, with the letter
        // for that position. Letters already typed in earlier slots stay as they are, so a wrong
        // earlier letter remains wrong.
        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "I";
                //// deduct coins
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "C";
                //// deduct coins
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "E";
                //// deduct coins
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "B";
                //// deduct coins
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "E";
                //// deduct coins
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "R";
                //// deduct coins
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty))
            {
                // Filling the last slot triggers the answer check through input_7's listener, just
                // as typing would.
                input_7.text = "G";
                //// deduct coins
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
        // Emptying input_7 fires its listener, which ignores an empty value.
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
        // A zero wait still suspends until the next frame before the panel appears.
        yield return new WaitForSeconds(0);
        wrongAnswerPanelObj.SetActive(true);
        // The wrong-answer panel stays up for one second before it hides and the slots are reset.
        yield return new WaitForSeconds(1.0f);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();

    }

    IEnumerator ActivationRoutines()
    {
        // Timeline after a correct answer: one second, then the popup closes and the door trigger
        // and sound start; two seconds later the clear panel shows; one more second later the play
        // panel appears and progress moves to level 33.
        yield return new WaitForSeconds(1.0f);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();
        yield return new WaitForSeconds(2.0f);
        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);
        DataManger.SaveCurrentLevel(33);
        
        // The clear flag is read before it is saved below, so the 5-coin reward is paid only on
        // the first clear. Replays save the flag again without paying.
        if (DataManger.isThirtytwoLevelClear())
        {
            //// don't add coins
        }
        else
        {
            //// add 5 coins
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveThirtytwoLevelClear();
    }


    public void muteBackgroundMusic()
    {
        // The music object comes from FindObjectOfType in Start, so it must exist in the scene.
        background_Music.ToggleSound();
        // The icon is re-read from the stored flag after toggling, rather than flipped locally.
        updateIcon();
    }

    public void updateIcon()
    {
        // "Muted" defaults to 0 when unset, so a fresh install shows the music-on sprite.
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
