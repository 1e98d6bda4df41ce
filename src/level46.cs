/*
 * Runs one code-entry puzzle level. Ten keypad buttons fill eight single-letter fields, and the
 * level checks the code once the last field is filled; hints and button-removing bombs cost coins
 * held in DataManger. A key click passes its label text to CheckEmptyField, which fills the first
 * empty field. Filling input_8 fires the listener set up in Start, and ValueChangeCheck then joins
 * all eight fields and starts either the success coroutine or the wrong-answer coroutine. Every
 * frame, Update handles Escape, closes panels tapped outside of and refreshes the coin label.
 * Start must run before the handlers, because it attaches the audio clips and the input_8
 * listener.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class level46 : MonoBehaviour
{
    /// <summary>
    /// Looked up by type in Start and used only by muteBackgroundMusic to toggle the music.
    /// </summary>
    Dont_kil_background_music background_Music;
    private int sceneIndex;
    /// <summary>
    /// Each field holds one character, and fields are filled front to back, so the filled ones
    /// always form a prefix; joined in order they are the code being tried.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4, input_5, input_6, input_7, input_8;
    /// <summary>
    /// Besides typing, btn6 and btn9 are the two keys BombPressed can remove from the pad.
    /// </summary>
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text;
    public Text coin_text;
    /// <summary>
    /// Holds the last key label read by a ButtonXClick handler, only until it is handed to
    /// CheckEmptyField.
    /// </summary>
    string inputValue;
    /// <summary>
    /// The first four panels are also closed by HideIfClickedOutside when the player taps outside
    /// them.
    /// </summary>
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
        //Obtain the background music reference
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        // updateIcon reads PlayerPrefs itself, so the music icon matches the stored mute state
        // before any toggle.
        updateIcon();

        //Attaching AudioClips to their Audio Sources
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;
        // Only input_8 is watched because every fill path writes it last; the listener also fires
        // when the field is emptied, and ValueChangeCheck ignores that case.
        input_8.onValueChanged.AddListener(a => 
        { 
            ValueChangeCheck(); 
        });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();
    }
    void SubmitName(string arg0) { Debug.Log(arg0); }
    #region
    /// <summary>
    /// Spends 40 coins to hide a key: btn6 on the first press, then btn9 on the next once btn6 is
    /// gone, and only the btn9 removal shows bomb_deactivate. Example: 100 coins, first press
    /// leaves 60 and hides btn6, second leaves 20 and hides btn9. With both keys gone, or with
    /// fewer than 40 coins, it opens the coin panel and closes the code popup.
    /// </summary>
    public void BombPressed()
    {
        if (btn6.IsActive())
        {
            if (DataManger.GetCoins() >= 40)
            {
                btn6.gameObject.SetActive(false);
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else
            {
                adCoinPanelObj.SetActive(true);
                passPopUP_Obj.SetActive(false);
            }
        }
        else if (btn9.IsActive())
        {
            if (DataManger.GetCoins() >= 40)
            {
                btn9.gameObject.SetActive(false);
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
        else
        {
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }
    /// <summary>
    /// The ten key handlers share this shape: the character typed is whatever the button's label
    /// shows, not a constant, so relabelling a key changes its input.
    /// </summary>
    public void ButtonOneClick()
    {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    /// <summary>
    /// Shows the level-clear panel and plays its sound; ActivationRoutines also shows the same
    /// panel on its own timer.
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
    /// Writes the character into the first empty field from input_1 to input_8. Example: with "SNO"
    /// entered, pressing W fills input_4. When all eight are full, no branch matches and the press
    /// is dropped.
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
    }
    /// <summary>
    /// Because fields fill in order, a non-empty input_8 means the whole code has been entered. A
    /// match starts the success coroutine; anything else plays the wrong-answer sound, vibrates the
    /// device and starts the reset coroutine.
    /// </summary>
    public void ValueChangeCheck()
    {
        if (!input_8.text.ToString().Equals(string.Empty))
        {
            string input_one = input_1.text.ToString();
            string input_two = input_2.text.ToString();
            string input_three = input_3.text.ToString();
            string input_four = input_4.text.ToString();
            string input_five = input_5.text.ToString();
            string input_six = input_6.text.ToString();
            string input_seven = input_7.text.ToString();
            string input_eight = input_8.text.ToString();
            // The comparison is exact and case-sensitive over the joined fields, so a field
            // holding more or fewer than one character shifts every later position.
            string password = input_one + input_two + input_three + input_four + input_five + input_six + input_seven + input_eight;
            if (password == "SNOWBIRD")
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // The reset coroutine later clears input_8, which re-enters this method; the empty
                // check on input_8 stops it there.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
    }
    #endregion
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape leaves for Home on any frame, whether or not a panel is open.
            SceneManager.LoadScene("Home");
        }
        // All four panels are checked every frame, so a held press outside an open panel keeps
        // requesting its close until it hides.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // Re-reading the stored coins each frame keeps the label in step with spending made
        // outside this class.
        coin_text.text = DataManger.GetCoins().ToString();
    }
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    /// <summary>
    /// Reloads this level by name; coins, hint flags and the clear flag stay stored through
    /// DataManger.
    /// </summary>
    public void CurrentScreen()
    {
        SceneManager.LoadScene("level46");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen6");
        btn_audioSource.Play();
    }
    /// <summary>
    /// Matches the level index 47 that ActivationRoutines saves on success.
    /// </summary>
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level47");
        btn_audioSource.Play();
    }
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }
    /// <summary>
    /// Clears the last non-empty field, searching from input_8 backwards, so the filled fields stay
    /// a prefix. Example: "SNO" becomes "SN". When all eight are empty, nothing changes.
    /// </summary>
    public void EraseTextInputField()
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
                                    if (input_1.text.ToString().Equals(string.Empty)) { }
                                    else { input_1.text = string.Empty; }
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
    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }
    public void PasswordPopUpAnimation_close()
    {
        // Any exception from setting the trigger is caught and its message discarded, so a tap
        // outside the panel never stops Update.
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
    /// The close trigger only starts the animation; the popup object stays active until this runs.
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
    /// The code popup and pause panels close through their animators so their close animations
    /// play, while the hint and coin panels are hidden at once. The test is the left button held
    /// with the pointer outside the panel's rect, measured against Camera.main.
    /// </summary>
    void HideIfClickedOutside(GameObject panel)
    {
        if (Input.GetMouseButton(0) && panel.activeSelf &&
            !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {

            if (panel.Equals(passPopUP_Obj))
            {
                PasswordPopUpAnimation_close();
            }
            else if (panel.Equals(PausePanelObj))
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
    /// <summary>
    /// The first hint is bought once for 40 coins and its flag is saved, so later presses reopen it
    /// for free. Example: 50 coins leaves 10. Once hint 1 is owned, owning hint 2 as well also
    /// shows its slide and hides its buy button here.
    /// </summary>
    public void Hintbtn()
    {
        if (DataManger.isFourtysixLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isFourtysixLevelHint2Acquire())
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
                DataManger.saveFourtysixLevelHint1State(1);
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
        // An owned hint 2 opens its slide again for nothing; a purchase also hides the button
        // below.
        if (DataManger.isFourtysixLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveFourtysixLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }
    /// <summary>
    /// For 40 coins per letter, reveals the correct letter for the first empty position, so a full
    /// reveal costs 320. Coins are checked first, so with fewer than 40 the coin panel opens even
    /// when every field is full. With enough coins and all fields full, nothing is charged. A
    /// reveal into input_8 triggers the check, which fails and clears everything if earlier fields
    /// hold wrong letters.
    /// </summary>
    public void AddHintTextInputField()
    {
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
                input_2.text = "N";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "O";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "W";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "B";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "I";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty))
            {
                input_7.text = "R";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_8.text.ToString().Equals(string.Empty))
            {
                input_8.text = "D";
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
    /// Emptying input_8 here fires its listener, which returns at once because the field is empty.
    /// </summary>
    public void ClearFields()
    {
        input_1.text = string.Empty; input_2.text = string.Empty; input_3.text = string.Empty; input_4.text = string.Empty;
        input_5.text = string.Empty; input_6.text = string.Empty; input_7.text = string.Empty; input_8.text = string.Empty;
    }
    /// <summary>
    /// Runs after a wrong code: it shows the wrong-answer panel for about one second, then empties
    /// all eight fields so a new attempt starts from input_1.
    /// </summary>
    IEnumerator ActivationRoutine()
    {

        yield return new WaitForSeconds(0f);

        wrongAnswerPanelObj.SetActive(true);

        yield return new WaitForSeconds(1f);

        wrongAnswerPanelObj.SetActive(false);

        ClearFields();

    }
    /// <summary>
    /// Runs after a correct code on a fixed timeline. One second in, it closes the popup and starts
    /// the door animation and sound. Two seconds later it shows the clear panel. One second after
    /// that it opens the play panel and saves 47 as the current level.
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
        DataManger.SaveCurrentLevel(47);
        #region
        // The 5-coin reward is paid only on the first clear, because the clear flag is read before
        // it is saved below. Saving the flag first would skip the reward every time.
        if (DataManger.isFourtysixLevelClear())
        {
        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveFourtysixLevelClear();
        #endregion
    }
    /// <summary>
    /// After the toggle, the icon is refreshed from whatever value the "Muted" key then holds.
    /// </summary>
    public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
        // A missing "Muted" key reads as 0, which shows the music-on sprite; any non-zero value
        // shows the music-off sprite.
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
