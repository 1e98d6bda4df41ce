/*
 * Runs a nine-letter password puzzle level. Keypad buttons write their label text into the first
 * empty of nine input fields, and a listener on the ninth field joins all nine and compares the
 * result with a fixed word once that field is filled. A match plays the door-opening sequence,
 * saves progress and pays a one-time reward. A miss shows the wrong-answer panel for a second and
 * clears every field. Hint, letter-reveal and bomb purchases spend coins held by DataManger, and
 * Update redraws the balance each frame. Popups close on a press outside their rectangle, either
 * through a close trigger or by deactivating them directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class level41 : MonoBehaviour
{
    //Background Music
    private Dont_kil_background_music background_Music;
    private int sceneIndex;
    /// <summary>
    /// Letter slots in reading order. CheckEmptyField fills them, EraseTextInputField empties them,
    /// and AddHintTextInputField reveals them in this order, and ValueChangeCheck joins them in
    /// this order.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4, input_5, input_6, input_7, input_8, input_9;
    public Button btn1,btn2, btn3, btn4, btn5, btn6, btn7, btn8,btn9,btn0;
    /// <summary>
    /// Labels read by the matching keypad handlers. The label text, not the button's name, decides
    /// which value is written into a slot.
    /// </summary>
    public Text btn1_text,btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text,btn0_text;
    public Text coin_text;
    /// <summary>
    /// Holds the label of the last keypad press and is passed straight on to CheckEmptyField.
    /// </summary>
    private string inputValue;
    public GameObject passPopUP_Obj;
    public GameObject levelClearObj;
    public GameObject PausePanelObj;
    public GameObject hintPanelObj;
    public GameObject adCoinPanelObj;
    public GameObject wrongAnswerPanelObj;
    public Animator animator;
    /// <summary>
    /// The close methods only set triggers on these animators. The panels themselves are
    /// deactivated by passwordCloseAnimationCompleted and pauseCloseAnimationCompleted, which are
    /// public and are not called from this class.
    /// </summary>
    public Animator passwordPad_animator;
    public Animator pausePad_animator;

    //Button Click & Level Clear Sound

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
    public Animator slidePanel_animator;
    public Animator slidehint2_animator;

    public Button hint_btn1;
    public Button hint2_btn;
    public Image d_active_img;
    public GameObject active_play_panel;
    public GameObject bomb_deactivate;
    // Start is called before the first frame update
    void Start()
    {
        // FindObjectOfType returns null when no such object exists in the loaded scenes, and
        // muteBackgroundMusic would then fail on its call.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        // Each clip is bound to its source once here, so every later handler only needs to call
        // Play.
        btn_audioSource.clip = btn_click_audioClip;

        door_audio_source.clip = door_audio_clip;

        level_clear_audioSource.clip = level_clear_audioClip;

        wrong_answer_audioSource.clip = wrong_answer_audioClip;


        // Only the ninth field is watched. Keypad input fills slots strictly in order, so the
        // ninth becoming non-empty means all nine hold a value. Emptying the ninth field also
        // fires this listener, which ValueChangeCheck ignores because it checks for an empty field
        // first.
        input_9.onValueChanged.AddListener(a => { ValueChangeCheck(); });

        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        coin_text.text = DataManger.GetCoins().ToString();
    }
    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }
    public void BombPressed()
    {

        // Each affordable press hides one keypad button for 40 coins: the zero button first, then
        // the eight button, which also shows bomb_deactivate. When both are hidden or the balance
        // is under 40, the ad-coin panel opens and the password popup is hidden. Example: with 100
        // coins, two presses leave 20 and hide both buttons, and a third press opens the ad panel.
        if (btn0.IsActive() && DataManger.GetCoins() >= 40)
        {

            btn0.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn8.IsActive() && DataManger.GetCoins() >= 40)
        {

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
    public void ButtonOneClick()
    {
        // The digit handlers differ only in which label they read. Each copies that label into the
        // next free slot and then plays the click.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    /// <summary>
    /// Shows the clear panel with its sound. ActivationRoutines also activates levelClearObj after
    /// its waits, but without playing this sound.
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
    /// Writes the value into the first slot, from 1 to 9, whose text is empty, so entries go left
    /// to right. A slot emptied in the middle is refilled before any later one. With all nine
    /// filled, the press changes nothing.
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
            // Filling the last slot fires the ninth field's listener, which runs the answer check.
            input_9.text = check_field;
        }
    }

    public void ValueChangeCheck()
    {
        // An empty ninth field means the word is incomplete, so nothing is checked.
        if (input_9.text.ToString().Equals(string.Empty))
        {
        }
        else
        {
            string input_1Value = input_1.text.ToString();
            string input_2Value = input_2.text.ToString();
            string input_3Value = input_3.text.ToString();
            string input_4Value = input_4.text.ToString();
            string input_5Value = input_5.text.ToString();
            string input_6Value = input_6.text.ToString();
            string input_7Value = input_7.text.ToString();
            string input_8Value = input_8.text.ToString();
            string input_9Value = input_9.text.ToString();
            // Joining keeps slot order. Example: nine single letters give a nine-character string,
            // which is compared case-sensitively with the expected word; any slot holding a
            // different letter, or more than one character, makes the comparison fail.
            string inputFinalValue = input_1Value + input_2Value + input_3Value + input_4Value + input_5Value + input_6Value + input_7Value + input_8Value + input_9Value;
            if (inputFinalValue == "ANGRYBIRD")
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // The wrong-answer panel, sound and vibration start in the same frame. The fields
                // are cleared only after the coroutine's one-second wait.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }

        }

    }

    // Update is called once per frame
    void Update()
    {
        // The Escape key, which is also the Android back button, leaves the level for the Home
        // scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }

        // These checks run every frame for four panels. While the pointer stays held outside an
        // open panel, the close branch runs again on each frame.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // The balance is redrawn every frame, so changes made by any handler appear without extra
        // updates.
        coin_text.text = DataManger.GetCoins().ToString();
    }
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    public void CurrentScreen()
    {
        // Reloads this level by name, which resets every field and panel to its scene state.
        SceneManager.LoadScene("level41");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen5");
        btn_audioSource.Play();

    }
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level42");
        btn_audioSource.Play();
    }
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }
    /// <summary>
    /// Empties the last filled slot, checking from the ninth back to the first, which undoes the
    /// most recent entry. With every slot empty it does nothing. Emptying the ninth slot fires its
    /// listener, which sees an empty field and returns.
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
        // The trigger names used here and below must match parameters in the animator controllers,
        // or setting them has no effect on the popups.
        passwordPad_animator.SetTrigger("open_popup");
    }
    public void PasswordPopUpAnimation_close()
    {
        try
        {
            passwordPad_animator.SetTrigger("close_popup");

        }
        catch (Exception ex)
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
        catch (Exception ex)
        {
            ex.Message.ToString();
        }
    }
    /// <summary>
    /// Deactivates the password popup. PasswordPopUpAnimation_close only sets the close trigger, so
    /// the popup stays active until this method runs.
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
    /// Acts while the left button or a touch is held, the panel is active, and the pointer lies
    /// outside the panel's RectTransform as projected by the main camera. The password and pause
    /// panels get their close triggers, while the hint and ad-coin panels are deactivated at once.
    /// A panel that is not one of these four fields matches no branch and is left alone.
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
    /// The first purchase costs 40 coins and stores the hint 1 flag. Once that flag is set, presses
    /// charge nothing and show its slide. If hint 2 was also bought, its slide is shown and its
    /// button hidden.
    /// </summary>
    public void Hintbtn()
    {

        if (DataManger.isFourtyoneLevelHint1Acquire())
        {

            hintSlide.gameObject.SetActive(true);
            if (DataManger.isFourtyoneLevelHint2Acquire())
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
            // Example: with 55 coins, the first purchase leaves 15 and saves the hint 1 flag, so
            // later presses take the free branch above.
            if (DataManger.GetCoins() >= 40)
            {
                hintSlide.gameObject.SetActive(true);
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
                DataManger.saveFourtyoneLevelHint1State(1);
            }
            else
            {
                // When coins are short, the ad-coin panel replaces the hint panel.
                adCoinPanelObj.gameObject.SetActive(true);
                hintPanelObj.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Hint 2 costs 60 coins once; already bought, it opens its slide again for nothing. Its button
    /// is hidden after purchase.
    /// </summary>
    public void Hint2btn()
    {
        if (DataManger.isFourtyoneLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            // Example: with 70 coins, buying hint 2 leaves 10, saves its flag and hides its
            // button, so later presses reach the free branch.
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveFourtyoneLevelHint2State(1);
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

        // Reveals the letter of the expected word for the first empty slot, in slot order, and the
        // purchase needs a balance of at least 40. The first slot costs 20 and each later slot
        // costs 40. Example: with 100 coins and all slots empty, one press fills slot 1 and leaves
        // 80. If all nine slots are filled, nothing is charged.
        if (DataManger.GetCoins() >= 40)
        {

            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "A";
                DataManger.SaveCoins(DataManger.GetCoins() - 20);
                coin_text.text = DataManger.GetCoins().ToString();

            }
            else
                if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "N";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else
                if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "G";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else
                if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "R";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else
                if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "Y";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else
                if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "B";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else
                if (input_7.text.ToString().Equals(string.Empty))
            {
                input_7.text = "I";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else
                if (input_8.text.ToString().Equals(string.Empty))
            {
                input_8.text = "R";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else
                if (input_9.text.ToString().Equals(string.Empty))
            {
                // Filling the ninth slot fires the answer check. If earlier slots were typed with
                // different letters, the check counts the word as wrong.
                input_9.text = "D";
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
    /// Clearing input_9 fires its listener, which returns at once because the field is now empty.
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
    /// Handles a wrong answer: the panel stays up for one second, then every slot is emptied for a
    /// fresh try.
    /// </summary>
    IEnumerator ActivationRoutine()
    {
        yield return new WaitForSeconds(0f);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();

    }
    /// <summary>
    /// Handles a correct answer on a timed schedule. After 1 s the popup closes and the door
    /// animation and sound start. At 3 s the clear panel appears. At 4 s the image is disabled and
    /// the play panel is shown.
    /// </summary>
    IEnumerator ActivationRoutines()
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

        // Saves 42 as the current level on every clear, including replays.
        DataManger.SaveCurrentLevel(42);
        // The 5-coin reward is paid only while the clear flag is unset. The flag is saved
        // afterwards, so later clears of this level pay nothing.
        if (DataManger.isFourtyoneLevelClear())
        {
        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveFourtyoneLevelClear();
    }

    public void muteBackgroundMusic()
    {
        // The icon is then chosen from the stored Muted preference, not from the music object
        // itself.
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
        // A Muted value of 0, or no stored value, shows the on sprite. Any other value shows the
        // off sprite.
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
