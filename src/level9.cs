/*
 * Runs a four-digit code puzzle scene where pad presses fill four input fields left to right, and
 * filling the last field triggers a check against 5291. On success, a coroutine plays the door
 * sequence, saves the next level as current and pays 10 coins on the first clear only. On failure,
 * an error panel shows for a second and the fields are cleared. Coins from DataManger buy two hint
 * slides, single revealed digits and the hiding of pad keys, and any of these opens the ad-coin
 * panel when the balance is too low. Update handles Escape, click-outside closing of panels, the
 * coin label and press and release times.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class level9 : MonoBehaviour
{
    private Dont_kil_background_music background_Music;

    private int sceneIndex;

    public InputField input_1, input_2, input_3, input_4;
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text, coin_text;

    private string inputValue;
    public GameObject passPopUP_Obj, levelClearObj, PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj;
    /// <summary>
    /// Hold Time.time from the most recent mouse press and release, set in Update.
    /// </summary>
    private float startTime;
    private float endTime;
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
    public Sprite music_on_sprite;
    public Sprite music_off_sprite;
    public GameObject hintSlide, hint2Slide;
    public Animator slidePanel_animator, slidehint2_animator;
    public Button hint_btn1, hint2_btn;
    public Image d_active_img;
    public GameObject active_play_panel, bomb_deactivate;
    public Button bomb_Btn;


    // Start is called before the first frame update
    void Start()
    {
        startTime = 0;
        endTime = 0;
        // Found by type at runtime; muteBackgroundMusic calls it to switch the music.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // A listener on input_4 alone means the code is checked only once the last field changes,
        // whether by the pad, by a hint or by the keyboard.
        input_4.onValueChanged.AddListener(a => ValueChangeCheck());
        sceneIndex = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();
    }

    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    #region *** bomb press method ***




    /// <summary>
    /// A paid press hides btn0 and btn6 first, and a second paid press hides btn3 and btn7 and
    /// shows bomb_deactivate. After that, or with fewer than 40 coins, the password pad is replaced
    /// by the ad-coin panel.
    /// </summary>
    public void BombPressed()
    {
        // A key hidden by an earlier press reports IsActive false, which moves the check on to the
        // next pair.
        if (btn0.IsActive() == true && btn6.IsActive() == true && DataManger.GetCoins() >= 40)
        {
            btn0.gameObject.SetActive(false);
            btn6.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn3.IsActive() == true && btn7.IsActive() == true && DataManger.GetCoins() >= 40)
        {
            btn3.gameObject.SetActive(false);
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
    #endregion
    #region *** Numeric pad click events ***

    public void ButtonOneClick()
    {
        // The entered value is the label's text, not a fixed digit for each button.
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

    #endregion

    #region assign value to text input fields ***

    /// <summary>
    /// Writes into the leftmost empty field. With all four already filled the call does nothing,
    /// which is what happens while the wrong-answer panel is up.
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
    }

    #endregion

    #region *** value change of last input field ***

    /// <summary>
    /// Fires on every change to input_4, also when it is cleared. The empty check returns before
    /// int.Parse can see a partial code.
    /// </summary>
    public void ValueChangeCheck()
    {
        if (input_4.text.ToString().Equals(String.Empty))
        {
            return;
        }
        else
        {
            string n1 = input_1.text.ToString();
            string n2 = input_2.text.ToString();
            string n3 = input_3.text.ToString();
            string n4 = input_4.text.ToString();

            // Example: fields 5, 2, 9 and 1 join to "5291", which matches; any other four digits
            // go to the wrong-answer path with a sound and a vibration.
            string pass = n1 + n2 + n3 + n4;
            if (int.Parse(pass) == 5291)
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();

            }
        }
    }
    #endregion

    // Update is called once per frame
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

        // Refreshed every frame, so coin changes made elsewhere also show here.
        coin_text.text = DataManger.GetCoins().ToString();

        // GetMouseButtonDown and GetMouseButtonUp are true only on the frame of the press or
        // release, so each field keeps the time of the latest such event.
        if (Input.GetMouseButtonDown(0))
        {
            startTime = Time.time;

        }
        if (Input.GetMouseButtonUp(0))
        {
            endTime = Time.time;

        }
    }

    #region *** management component methods ***

    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        SceneManager.LoadScene("level9");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levels");
        btn_audioSource.Play();
    }

    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level10");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Works as a backspace: the last filled field from input_4 back to input_1 is cleared, and
    /// nothing changes when all four are empty.
    /// </summary>
    public void EraseTextInputField()
    {

        if (input_4.text.ToString().Equals(string.Empty))
        {
            if (input_3.text.ToString().Equals(string.Empty))
            {
                if (input_2.text.ToString().Equals(string.Empty))
                {
                    if (input_1.text.ToString().Equals(string.Empty))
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


    #endregion

    #region password popup animation management ***
    public
        void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }
    public
        void PasswordPopUpAnimation_close()
    {
        // Exceptions from the animator are swallowed here, since this runs from Update on an
        // outside click.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");

        }
        catch (Exception ex)
        {

            ex.Message.ToString();
        }
    }
    public
        void PausePopUpAnimation_close()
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
    /// Deactivating the panel happens here and not in the close trigger, so the panel stays active
    /// until this runs.
    /// </summary>
    public
            void passwordCloseAnimationCompleted()
    {
        passPopUP_Obj.gameObject.SetActive(false);
    }
    public
            void pauseCloseAnimationCompleted()
    {
        PausePanelObj.gameObject.SetActive(false);
    }
    public void OpenPausePanelAnimation()
    {
        pausePad_animator.SetTrigger("open_pause");
    }
    #endregion
    #region *** hide panel by clicking outside ***

    /// <summary>
    /// Checks a held mouse button, so an outside press closes the panel on the first frame it is
    /// outside. Password and pause panels go through close animations, while the hint and ad-coin
    /// panels are deactivated directly.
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

    #endregion

    #region *** add hint text of input field ***

    /// <summary>
    /// An owned hint 1 opens for free, along with hint 2 if that is owned too. An unowned hint 1
    /// costs 40 coins and is recorded as bought. Without enough coins the ad-coin panel replaces
    /// the hint panel.
    /// </summary>
    public void Hintbtn()
    {
        if (DataManger.isNineLevelHint1Acquire())
        {

            hintSlide.gameObject.SetActive(true);
            if (DataManger.isNineLevelHint2Acquire())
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
            hintSlide.gameObject.SetActive(true);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveNineLevelHint1State(1);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Pays 60 coins only the first time; the saved hint 2 state makes later presses free. Either
    /// way the buy button is hidden after the slide opens.
    /// </summary>
    public void Hint2btn()
    {
        if (DataManger.isNineLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveNineLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);

        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Each 40-coin call reveals the next missing digit in order, 5, 2, 9, 1. Revealing into
    /// input_4 submits the code through ValueChangeCheck, and with every field full nothing is
    /// charged.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "5";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "2";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "9";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }

            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "1";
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
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
    }
    #endregion
    #region *** active coroutine of wrong answer panel ***

    /// <summary>
    /// Leaves the wrong code visible with the panel for one second before clearing it; clearing
    /// input_4 re-enters ValueChangeCheck, which stops at the empty check.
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
    /// Waits one second before opening the door, then two more before showing the clear panel, and
    /// one more before enabling play and saving progress.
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
        // The next level is saved as current on every successful run, not only the first.
        DataManger.SaveCurrentLevel(10);
        // The clear flag is checked before saveNineLevelClear sets it, so the 10-coin reward goes
        // out only on the first clear; this order must stay.
        if (!DataManger.isNineLevelClear())
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10);
            coin_text.text = DataManger.GetCoins().ToString();

        }
        DataManger.saveNineLevelClear();
    }



    #endregion

    #region *** mute background music ***

    /// <summary>
    /// updateIcon runs after ToggleSound so that the sprite matches the "Muted" pref after the
    /// toggle.
    /// </summary>
    public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
        // A missing "Muted" key counts as 0, which shows the music-on sprite.
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }
        else
        {
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;

        }
    }
    #endregion
}
