/*
 * Runs a four-digit keypad puzzle. Digit buttons copy their label text into the first empty of
 * four input fields, and once the fourth field gets a value the four texts are joined and compared
 * with 1235. A match starts a timed coroutine that opens the door, shows the level-clear panel,
 * saves progress and pays a one-time coin reward. A mismatch shows a wrong-answer panel for a
 * second, vibrates and clears all fields. Coins are read and written through DataManger and spent
 * on removing keypad buttons, buying hints and revealing digits, while Update handles Escape,
 * closes popups on clicks outside them and refreshes the coin label every frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Scene controller whose public methods are the targets for the scene's buttons, and whose two
/// coroutines run the success and failure sequences.
/// </summary>
public class level16 : MonoBehaviour
{
    /// <summary>
    /// Found in Start by a type search; muteBackgroundMusic calls into it, so an instance must
    /// exist in the loaded scenes for the music toggle to work.
    /// </summary>
    private Dont_kil_background_music background_Music;
    int sceneIndex;

    /// <summary>
    /// The four code slots, filled left to right by CheckEmptyField and emptied right to left by
    /// EraseTextInputField; only input_4 has a change listener.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4;
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;
    /// <summary>
    /// Each ButtonXClick sends its label's current text rather than a fixed digit, so the entered
    /// value is whatever the label shows.
    /// </summary>
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text,
           btn8_text, btn9_text, btn0_text;
    public Text coin_text;
    /// <summary>
    /// Overwritten on each press and passed straight to CheckEmptyField; it holds nothing between
    /// presses that matters.
    /// </summary>
    string inputValue;
    /// <summary>
    /// passPopUP_Obj, PausePanelObj, hintPanelObj and adCoinPanelObj are watched by Update for
    /// outside clicks; levelClearObj and wrongAnswerPanelObj are shown by the coroutines.
    /// </summary>
    public GameObject passPopUP_Obj, levelClearObj, PausePanelObj,
        hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj;
    public GameObject play_panelObj;
    public Animator animator;
    public Animator passwordPad_animator, pausePad_animator;
    public AudioClip btn_click_audioClip;
    public AudioSource btn_audioSource;
    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;
    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;
    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;


    public Button musicToggleButton;
    public Sprite music_on_sprite, music_off_sprite;

    public GameObject hintSlide, hint2Slide;
    public Animator slidePanel_animator, slidehint2_animator;
    public Button hint_btn1, hint2_btn;
    public Image d_active_img;
    public GameObject active_play_panel;

    public GameObject bomb_deactivate;
    public Button bomb_Btn;
    void Start()
    {
       
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        // Clips are assigned to their sources once here, so later code only needs Play().
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;
        // The listener sits on the last field only, so the code is checked once the fourth slot
        // receives a value; it also fires when input_4 is cleared, which ValueChangeCheck ignores.
        input_4.onValueChanged.AddListener(delegate { ValueChangeCheck(); });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();
    }
    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }
    /// <summary>
    /// Spends 40 coins to hide two keypad buttons, trying pairs in order: 0 and 6 first, then 7 and
    /// 9, which also shows bomb_deactivate. Example: with 100 coins the first press removes 0 and 6
    /// leaving 60, the second removes 7 and 9 leaving 20, and a third press finds both pairs hidden
    /// and opens the coin panel instead. With fewer than 40 coins the coin panel opens even while a
    /// pair remains.
    /// </summary>
    public void BombPressed()
    {
        if(btn0.IsActive() && btn6.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn0.gameObject.SetActive(false);
            btn6.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);    //remove coins
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn7.IsActive() && btn9.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn7.gameObject.SetActive(false);
            btn9.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);    //remove coins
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
    /// All ten digit handlers follow this pattern: read the button label, place it in the next
    /// empty slot, play the click.
    /// </summary>
    public void ButtonOneClick()
    {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    public void onDoorOpenAnimationFinished()
    {
        // Shows the same level-clear panel that ActivationRoutines activates, and adds its sound.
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
    /// Writes the value into the first empty field in order 1 to 4; when all four already hold text
    /// the press is dropped. Filling input_4 fires ValueChangeCheck through the listener set in
    /// Start.
    /// </summary>
    public void CheckEmptyField(string check_field)
    {
        if (input_1.text.ToString().Equals(String.Empty))
        {
            input_1.text = check_field;
        }
        else if (input_2.text.ToString().Equals(String.Empty))
        {
            input_2.text = check_field;
        }
        else if (input_3.text.ToString().Equals(String.Empty))
        {
            input_3.text = check_field;
        }
        else if (input_4.text.ToString().Equals(String.Empty))
        {
            input_4.text = check_field;
        }
    }
    /// <summary>
    /// Runs on every change of input_4 and does nothing when it is empty, as after
    /// EraseTextInputField or ClearFields.
    /// </summary>
    public void ValueChangeCheck()
    {
        if (input_4.text.ToString().Equals(String.Empty))
        {

        }
        else
        {
            string txt1 = input_1.text.ToString();
            string txt2 = input_2.text.ToString();
            string txt3 = input_3.text.ToString();
            string txt4 = input_4.text.ToString();
            // Example: fields "1", "2", "3", "5" join to "1235", which parses to 1235 and matches.
            string password = txt1 + txt2 + txt3 + txt4;
            // The comparison is on the parsed integer, so leading zeros drop out: "0012" parses to
            // 12.
            if (Int32.Parse(password) == 1235)
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // The failure coroutine starts first, but its panel only appears after a frame, so
                // the sound and vibration begin before the panel shows.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Escape loads Home from any state, without closing popups first.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }
        // GetMouseButton is true on every frame the button is held, so these checks repeat
        // throughout a press or drag, not only on the first frame.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // Refreshing each frame keeps the label in step with coin changes made anywhere; the
        // explicit updates elsewhere only make the change show at once.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();

    }
    public void CurrentScreen()
    {
        SceneManager.LoadScene("level16");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen2");
        btn_audioSource.Play();
    }
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level17");
        btn_audioSource.Play();
    }
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Acts like backspace: scans from field 4 down to 1 and clears only the last filled one, one
    /// digit per call; with all fields empty it does nothing.
    /// </summary>
    public void EraseTextInputField()
    {
       
        if (input_4.text.ToString().Equals(String.Empty))
        {
            if (input_3.text.ToString().Equals(String.Empty))
            {
                if (input_2.text.ToString().Equals(String.Empty))
                {
                    if (input_1.text.ToString().Equals(String.Empty))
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
    
    public void PasswordPopUpAnimation()
    {
        
            passwordPad_animator.SetTrigger("open_popup");
        
    }




    /// <summary>
    /// The trigger only starts the closing animation; the panel stays active until
    /// passwordCloseAnimationCompleted deactivates it. Any exception from SetTrigger is caught and
    /// dropped.
    /// </summary>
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
    /// <summary>
    /// Same pattern as the password close: the animator trigger runs first and
    /// pauseCloseAnimationCompleted does the actual deactivation.
    /// </summary>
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
    /// Closes a panel when the left mouse button is down outside its RectTransform, tested with
    /// Camera.main. The password and pause panels close through their animators, while the hint and
    /// coin panels are deactivated at once. Inactive panels are skipped by the activeSelf check.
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
    /// The first purchase of hint 1 costs 40 coins and records it; later presses show it free and
    /// also show hint 2 if bought, hiding hint 2's buy button. Without 40 coins the hint panel is
    /// swapped for the coin panel.
    /// </summary>
    public void Hintbtn()
    {
         if(DataManger.isSixteenLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isSixteenLevelHint2Acquire())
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
                DataManger.SaveCoins(DataManger.GetCoins() - 40);    //remove coins
                coin_text.text = DataManger.GetCoins().ToString();
                DataManger.saveSixteenLevelHint1State(1);
            }
            else
            {
                adCoinPanelObj.gameObject.SetActive(true);
                hintPanelObj.SetActive(false);
            }
        }   
    }

    /// <summary>
    /// Hint 2 costs 60 coins; once its stored state is set the slide opens without charge, and
    /// either way its buy button is hidden after opening.
    /// </summary>
    public void Hint2btn()
    {
        if (DataManger.isSixteenLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);    //remove coins
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveSixteenLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }
    /// <summary>
    /// Reveals the next correct digit for 40 coins each by filling the first empty field with the
    /// matching digit of 1235: field 1 gets "1", field 2 "2", field 3 "3", field 4 "5". Coins are
    /// only taken when a field is empty, so with all four full nothing is charged. Filling input_4
    /// triggers the code check.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)  //check coin
        {
            if (input_1.text.ToString().Equals(String.Empty))
            {
                input_1.text = "1";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);    //remove coins
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(String.Empty))
            {
                input_2.text = "2";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);    //remove coins
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(String.Empty))
            {
                input_3.text = "3";
                 DataManger.SaveCoins(DataManger.GetCoins() - 40);    //remove coins
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(String.Empty))
            {
                input_4.text = "5";
                 DataManger.SaveCoins(DataManger.GetCoins() - 40);    //remove coins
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
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
    }
    /// <summary>
    /// WaitForSeconds(0) delays the panel by a frame. The panel then stays up for one second before
    /// the fields are emptied, so the next attempt starts blank.
    /// </summary>
    IEnumerator ActivationRoutine()
    {
        
        yield return new WaitForSeconds(0);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();
    }
    /// <summary>
    /// Success sequence: a 1 s pause, then the popup closes and the door animation starts with its
    /// sound. After 2 s the level-clear panel shows, and 1 s later the image is swapped for the
    /// play panel and progress is saved.
    /// </summary>
    IEnumerator ActivationRoutines()
    {
        yield return new WaitForSeconds(1);
        passPopUP_Obj.gameObject.SetActive(false); 
        animator.SetTrigger("open");
        door_audio_source.Play();
        yield return new WaitForSeconds(2);
        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);
        // Saves 17 as the current level on every success, including replays of an already cleared
        // level.
        DataManger.SaveCurrentLevel(17);
        // The +10 coin reward is paid only on the first clear, because the clear flag is saved
        // right after this check.
        if (DataManger.isSixteenLevelClear())
        {
        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10);    //get coins
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveSixteenLevelClear();
    }
    /// <summary>
    /// The icon is refreshed after the toggle so it reads the "Muted" preference as it stands once
    /// ToggleSound has run.
    /// </summary>
    public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
        // "Muted" defaults to 0, so with no saved value the music-on sprite is shown.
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
