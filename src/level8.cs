/*
 * Runs one four-digit code puzzle scene: the numeric pad buttons each append their label to the
 * first empty of four input fields, and a listener on the fourth field checks the joined code once
 * that field is filled. A correct code starts a timed coroutine that opens the door, shows the
 * level-clear panel and saves progress plus a one-time coin reward, while a wrong code flashes an
 * error panel and clears the fields. Coins kept by DataManger pay for hints, for revealing digits
 * and for hiding pad keys, and any of these falls back to the ad-coin panel when the balance is
 * short. Update polls for Escape and for presses outside the open panels, and refreshes the coin
 * label every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class level8 : MonoBehaviour
{
    private Dont_kil_background_music background_Music;

    private int sceneIndex;

    public InputField input_1, input_2, input_3, input_4;
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text, coin_text;

    private string inputValue;
    /// <summary>
    /// Panels toggled by this script; passPopUP_Obj, PausePanelObj, hintPanelObj and adCoinPanelObj
    /// are also closed by a click outside them, checked in Update.
    /// </summary>
    public GameObject passPopUP_Obj, levelClearObj, PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj;
    public Animator animator, passwordPad_animator , pausePad_animator;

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
    public Animator slidePanel_animator , slidehint2_animator;
    public Button hint_btn1 , hint2_btn;
    public Image d_active_img;
    public GameObject active_play_panel , bomb_deactivate;
    public Button bomb_Btn;


    // Start is called before the first frame update
    void Start()
    {
        // Looked up at runtime because the music object is not assigned in the Inspector;
        // muteBackgroundMusic uses it.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only the fourth field is watched, so the code is checked when the last digit lands,
        // whether it comes from the pad, from a hint or from typing.
        input_4.onValueChanged.AddListener(a => ValueChangeCheck());
        sceneIndex = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
        // The label is also refreshed every frame in Update, so this only avoids showing a stale
        // value on the first frame.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    #region bomb button clicked
    /// <summary>
    /// Each paid press hides two pad keys, in a fixed order: first btn5 and btn8, then btn0 and
    /// btn9. The second press also shows bomb_deactivate. After both pairs are hidden, or when
    /// fewer than 40 coins remain, the ad-coin panel opens in place of the password pad.
    /// </summary>
    public void BombPressed()
    {
        // IsActive is false once a key's GameObject has been deactivated, so a pair that is
        // already hidden moves control on to the next branch.
        if (btn5.IsActive() == true && btn8.IsActive() == true && DataManger.GetCoins() >= 40)
        {
            btn5.gameObject.SetActive(false);
            btn8.gameObject.SetActive(false);
            // Coins are read again after saving so that the label shows the stored balance, not a
            // local copy.
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn0.IsActive() == true && btn9.IsActive() == true && DataManger.GetCoins() >= 40)
        {
            btn0.gameObject.SetActive(false);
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
    #endregion
    #region *** Numeric pad click events ***

    public void ButtonOneClick()
    {
        // The digit comes from the button's label text, so the value entered follows whatever that
        // label shows.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    /// <summary>
    /// Shows the clear panel and plays its sound, presumably when the door animation reaches its
    /// end.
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

    #endregion

    #region assign value to text input fields ***

    /// <summary>
    /// Fills the fields left to right: the first empty one of input_1..input_4 gets the value. When
    /// all four are full the press is ignored, so extra taps while the wrong-answer panel is
    /// showing change nothing.
    /// </summary>
    public void CheckEmptyField(string check_field)
    {

        if(input_1.text.ToString().Equals(string.Empty))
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
    /// Runs on every change to input_4, including when ClearFields or EraseTextInputField empties
    /// it. The early return on an empty field keeps int.Parse from seeing an incomplete code.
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

            // Example: fields 3, 1, 2 and 4 join to "3124", which parses to 3124 and takes the
            // success path.
            string pass = n1 + n2 + n3 + n4;
            if (int.Parse(pass) == 3124)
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
        // Escape leaves for the Home scene straight away, even with a panel open or a coroutine
        // running.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");

        }
        // Every frame, each of these panels is checked for a held mouse button outside its
        // rectangle.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);

        HideIfClickedOutside(adCoinPanelObj);

        coin_text.text = DataManger.GetCoins().ToString();
    }

    #region *** management component methods ***

    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        SceneManager.LoadScene("level8");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levels");
        btn_audioSource.Play();
    }

    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level9");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Removes only the last filled digit, checking from input_4 back to input_1, so it works as a
    /// backspace. Erasing input_4 fires ValueChangeCheck, which returns because the field is then
    /// empty.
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
        // Any exception from setting the trigger is caught and discarded, so a failed close leaves
        // the panel as it was without stopping Update.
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
    /// The close trigger only starts an animation; this is the step that actually deactivates the
    /// password panel, presumably when that animation ends.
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
    /// Uses GetMouseButton, which stays true while the button is held, so this fires on every frame
    /// of a press outside the panel. Password and pause panels close through their animations,
    /// while the hint and ad-coin panels are deactivated at once.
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
    /// When hint 1 is already owned it is shown for free, and hint 2 is also shown if owned, with
    /// its buy button hidden. Otherwise hint 1 costs 40 coins and its purchase is saved so later
    /// opens are free. If neither applies, the hint panel is swapped for the ad-coin panel.
    /// </summary>
    public void Hintbtn()
    {
        if (DataManger.isEightLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isEightLevelHint2Acquire())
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
            DataManger.saveEightLevelHint1State(1);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Hint 2 costs 60 coins, paid once: the saved state makes later presses just replay the slide.
    /// The buy button is hidden on both paid paths.
    /// </summary>
    public void Hint2btn()
    {
        if (DataManger.isEightLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveEightLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);

        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Each call charges 40 coins and writes the correct digit into the first empty field, so four
    /// calls on empty fields give 3, 1, 2, 4. Filling input_4 fires ValueChangeCheck and submits
    /// the code. When all four fields are full, no branch matches and no coins are taken.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "3";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "1";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "2";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }

            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "4";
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
    /// Shows the wrong-answer panel for one second, then clears all four fields so the player can
    /// enter a new code.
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
    /// Total delay is four seconds: after one second the pad hides and the door opens, after three
    /// seconds the clear panel shows, and after four seconds play continues and progress is saved.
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
        // Marks the next level as the current one on every success, including replays.
        DataManger.SaveCurrentLevel(9);
        // The clear flag is read before saveEightLevelClear below sets it, so the 10-coin reward
        // is paid only on the first clear. Swapping these two steps would stop the reward from
        // ever being paid.
        if (!DataManger.isEightLevelClear())
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10);
            coin_text.text = DataManger.GetCoins().ToString();

        }
        DataManger.saveEightLevelClear();
    }



    #endregion

    #region *** mute background music ***

    /// <summary>
    /// The icon is refreshed after ToggleSound has run, so it reads the "Muted" pref once the
    /// toggle is done.
    /// </summary>
    public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
        // A "Muted" value of 0, which is also the default when the key is missing, shows the
        // music-on sprite; any other value shows the music-off sprite.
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
