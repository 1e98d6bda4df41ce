/*
 * Runs one code-entry puzzle scene: digit buttons and hint purchases fill four input slots left to
 * right, and filling the fourth slot fires a check of the combined text against a fixed answer. A
 * right answer closes the pad, opens the door, saves progress and pays a one-time coin reward. A
 * wrong answer shows a panel for a second and then clears the slots. Coins are read and written
 * through DataManger for the bomb, the hints and the reward. Each frame, Escape goes to the Home
 * scene, and a held mouse press outside any open popup closes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class level13 : MonoBehaviour
{


    /// <summary>
    /// Found at Start with FindObjectOfType; muteBackgroundMusic needs one such object in the
    /// scene.
    /// </summary>
    private Dont_kil_background_music background_Music;

    private int sceneIndex;

    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text, coin_text;



    /// <summary>
    /// Text of the last digit button pressed, passed straight to CheckEmptyField.
    /// </summary>
    private string inputValue;
    public GameObject passPopUP_Obj;
    public GameObject levelClearObj, PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj, pocketPanelObj, clothPanelObj, drawerPanelObj, tablePanelObj;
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
    public GameObject active_play_panel;
    public GameObject bomb_deactivate;
    public Button bomb_Btn;





    // Start is called before the first frame update
    void Start()
    {

        // The icon is set right away from the saved mute pref, so it matches before any toggle.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only the fourth slot is watched: the answer is checked once the last slot gets a value,
        // whether from a button or a paid hint.
        input_4.onValueChanged.AddListener(a =>
        {
            ValueChangeCheck();
        });

        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();
    }

    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }
    /// <summary>
    /// Spends 40 coins to hide a pair of buttons: first btn3 and btn5 while both are shown, else
    /// btn7 and btn9, which also shows bomb_deactivate. If neither pair is fully shown, or coins
    /// are under 40, the ad-coin panel replaces the password pad. Example: with 50 coins and btn3
    /// already hidden, the second pair goes and 10 coins remain.
    /// </summary>
    public void BombPressed()
    {
        if (btn3.IsActive() == true && btn5.IsActive() == true && DataManger.GetCoins() >= 40)
        {
            btn3.gameObject.SetActive(false);
            btn5.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();


        }
        else if (btn7.IsActive() == true && btn9.IsActive() == true && DataManger.GetCoins() >= 40)
        {
            btn7.gameObject.SetActive(false);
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
    public void ButtonOneClick()
    {
        // The entered value is the button's label text, so the digit comes from the scene's
        // labels, not from the method's name.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    /// <summary>
    /// Public and not called here; it shows the clear panel and plays the level-clear sound.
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
    /// Writes into the first empty slot, checked in order 1 to 4; when all four are full the press
    /// is ignored, so nothing can be typed while a wrong answer waits to be cleared.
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
    /// <summary>
    /// Also fires when input_4 is cleared, which is why an empty fourth slot returns at once.
    /// </summary>
    public void ValueChangeCheck()
    {
        if (input_4.text.ToString().Equals(string.Empty))
        {
            return;
        }
        else
        {
            string digit1 = input_1.text.ToString();
            string digit2 = input_2.text.ToString();
            string digit3 = input_3.text.ToString();
            string digit4 = input_4.text.ToString();
            // Slots are joined in order, so a slot holding more than one character would change
            // the length of the combined answer.
            string answer = digit1 + digit2 + digit3 + digit4;

            if (answer == "AKQJ")
            {
                StartCoroutine(ActivationRoutines());


            }
            // Below condition executes when the password entered is wrong.
            else
            {
                // Wrong path: the panel and the clearing run in a coroutine while the sound and
                // the vibration start at once.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape is read every frame and leaves the level without saving.
            SceneManager.LoadScene("Home");
        }

        // Each panel is tested every frame; the test for each panel works on its own, so one click
        // can close several open panels.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        HideIfClickedOutside(pocketPanelObj);
        HideIfClickedOutside(clothPanelObj);
        HideIfClickedOutside(drawerPanelObj);
        HideIfClickedOutside(tablePanelObj);

        // Refreshed every frame, so coin changes made elsewhere still appear.
        coin_text.text = DataManger.GetCoins().ToString();


    }
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    public void CurrentScreen()
    {
        SceneManager.LoadScene("level13");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen2");
        btn_audioSource.Play();
    }
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level14");
        btn_audioSource.Play();
    }
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }
    /// <summary>
    /// Clears the last filled slot, checked from 4 back to 1; with all slots empty it does nothing.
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


    #region All pop up animations open and close routines

    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }
    public void PasswordPopUpAnimation_close()
    {
        // Any exception from the trigger is caught and its message dropped, so a closing attempt
        // made from Update never throws.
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

    /// <summary>
    /// Public and not called here; it hides the password pad after its close animation has played.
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
    #endregion

    #region Outside area click functionality of popups

    /// <summary>
    /// Fires while the left button is held, not only on the press, and the panel needs a
    /// RectTransform. The password and pause panels close by animation trigger, while the other
    /// panels are hidden at once.
    /// </summary>
    void HideIfClickedOutside(GameObject panel)
    {
        if (Input.GetMouseButton(0) && panel.activeSelf
            && !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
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
            else if (panel.Equals(pocketPanelObj))
            {
                panel.SetActive(false);
            }
            else if (panel.Equals(clothPanelObj))
            {
                panel.SetActive(false);
            }
            else if (panel.Equals(drawerPanelObj))
            {
                panel.SetActive(false);
            }
            else if (panel.Equals(tablePanelObj))
            {
                panel.SetActive(false);
            }
        }
    }
    #endregion

    public void Hintbtn()
    {
        // A bought first hint is shown again for free; if the second hint is also owned, its slide
        // opens and its buy button is hidden.
        if (DataManger.isThirteenLevelHint1Acquire() == true)
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isThirteenLevelHint2Acquire() == true)
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }

        }
        else if (DataManger.GetCoins() >= 40)
        {
            // First purchase: 40 coins, and the owned state is saved so later opens cost nothing.
            hintSlide.gameObject.SetActive(true);

            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirteenLevelHint1State(1);

        }
        else
        {
            // Too few coins: the hint panel gives way to the ad-coin panel.
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }

    }

    /// <summary>
    /// Works like Hintbtn but costs 60 coins and opens its slide by animator trigger instead of by
    /// activation.
    /// </summary>
    public void Hint2btn()
    {
        if (DataManger.isThirteenLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");

            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirteenLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }

    }

    /// <summary>
    /// Each call fills the first empty slot with that slot's character of the answer for 40 coins;
    /// filling the fourth slot runs the answer check. With all slots full, nothing is charged.
    /// </summary>
    public void AddHintTextInputField()
    {

        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {

                input_1.text = "A";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "K";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "Q";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "J";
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
    /// Clearing input_4 fires its listener, which returns at once because the slot is now empty.
    /// </summary>
    public void ClearFields()
    {
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
    }


    /// <summary>
    /// Shows the wrong-answer panel for one second, then clears all four slots for a fresh try.
    /// </summary>
    IEnumerator ActivationRoutine()
    {
        yield return new WaitForSeconds(0.0f);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();
    }

    /// <summary>
    /// Success sequence timing: after 1 s the pad closes and the door opens with sound, after 2 s
    /// more the clear panel appears, and after 1 s more the play panel is enabled and progress is
    /// saved.
    /// </summary>
    IEnumerator ActivationRoutines()
    {
        yield return new WaitForSeconds(1);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();

        yield return new WaitForSeconds(2f);
        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);
        // Saves 14 as the current level on every clear, including replays.
        DataManger.SaveCurrentLevel(14);
        // The 10-coin reward is paid only when the clear flag is not yet set; the flag is saved
        // after the check, so a replay pays nothing.
        if (DataManger.isThirteenLevelClear() == true)
        {

        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveThirteenLevelClear();
    }

    /// <summary>
    /// The icon is read back from the pref after the toggle, so it shows whatever state the toggle
    /// stored.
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
}
