/*
 * Runs one password puzzle level in Unity: a seven-slot letter pad, paid hints, a "bomb" that
 * removes keys, pop-up panels and the door-opening win sequence. Keypad buttons and the letter
 * hint fill the first empty slot. A listener on the seventh slot compares the joined text with the
 * answer each time that slot changes. The check then starts either a wrong-answer coroutine that
 * clears the slots or a win coroutine that saves progress. Coins are read and written through
 * DataManger, and the coin label is refreshed after each purchase and again every frame in Update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class level19 : MonoBehaviour
{
    /// <summary>
    /// Looked up once in Start; muteBackgroundMusic depends on it having been found.
    /// </summary>
    private Dont_kil_background_music background_Music;
    int sceneIndex;
    /// <summary>
    /// The seven answer slots, filled left to right by CheckEmptyField and AddHintTextInputField
    /// and emptied right to left by EraseTextInputField.
    /// </summary>
    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    public InputField input_5;
    public InputField input_6;
    public InputField input_7;
    public Button btn1;
    public Button btn2;
    public Button btn3;
    public Button btn4;
    public Button btn5;
    public Button btn6;
    public Button btn7;
    public Button btn8;
    public Button btn9;
    public Button btn0;

    /// <summary>
    /// Labels of the keypad buttons; the click handlers type whatever these labels show, so the
    /// label decides the character entered.
    /// </summary>
    public Text btn1_text;
    public Text btn2_text;
    public Text btn3_text;
    public Text btn4_text;
    public Text btn5_text;
    public Text btn6_text;
    public Text btn7_text;
    public Text btn8_text;
    public Text btn9_text;
    public Text btn0_text;

    public Text coin_text;

    private string inputValue;

    public GameObject passPopUP_Obj;
    public GameObject levelClearObj;

    public GameObject PausePanelObj;
    public GameObject hintPanelObj;
    public GameObject adCoinPanelObj;
    public GameObject wrongAnswerPanelObj;
    public GameObject webPanelObj;
    public GameObject mailPanelObj;

    public Animator animator;
    public Animator passwordPad_animator;
    public Animator pausePad_animator;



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

    public Button bomb_Btn;


    // Start is called before the first frame update
    void Start()
    {

        // Only input_7 gets a listener, so the answer is checked only when the last slot changes,
        // including when code empties it.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        
        // Setting input_7.text from code also raises onValueChanged, so clearing or erasing
        // re-enters ValueChangeCheck, which then returns early on the empty slot.
        input_7.onValueChanged.AddListener((string a) => { ValueChangeCheck(); });

        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        coin_text.text = DataManger.GetCoins().ToString();
    }

    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    /// <summary>
    /// Each press spends 40 coins to hide keys in two stages: first btn2, then btn0 and btn6
    /// together with bomb_deactivate shown. The coin test is strictly greater than 40, so a balance
    /// of exactly 40 opens the ad panel. Example: 100 coins goes to 60 after the first press and 20
    /// after the second. A third press finds btn2 inactive and btn0 inactive and falls through to
    /// the ad panel.
    /// </summary>
    public void BombPressed()
    {
        if (btn2.IsActive() && DataManger.GetCoins() > 40)
        {
            btn2.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }

        else if (btn0.IsActive() && btn6.IsActive() && DataManger.GetCoins() > 40)
        {
            btn0.gameObject.SetActive(false);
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

    public void ButtonOneClick()
    {
        // Reads the label text, not a fixed digit, and hands it to CheckEmptyField; the other
        // digit handlers do the same with their own label.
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
    /// Puts the character into the first empty slot in order 1 to 7; when all seven are filled the
    /// call does nothing. Filling input_7 fires the answer check.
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
        // Skips the check while the last slot is empty, which also stops clear and erase from
        // counting as wrong answers.
        if (input_7.text.ToString().Equals(string.Empty))
        {
            return;
        }

        string input_1_value = input_1.text.ToString();
        string input_2_value = input_2.text.ToString();
        string input_3_value = input_3.text.ToString();
        string input_4_value = input_4.text.ToString();
        string input_5_value = input_5.text.ToString();
        string input_6_value = input_6.text.ToString();
        string input_7_value = input_7.text.ToString();
        // The slots are joined with nothing between them, so the result is matched as one string.
        // The match is exact and case sensitive, so a slot holding more than one character can
        // shift the letters and fail.
        string inputField_concat = input_1_value + input_2_value + input_3_value + input_4_value + input_5_value + input_6_value + input_7_value;


        if (inputField_concat == "WEBMAIL")
        {
           StartCoroutine(ActivationRoutines());
        }
        else
        {
            // The sound and vibration start at once, while the panel and the clearing wait inside
            // the coroutine.
            StartCoroutine(ActivationRoutine());
            wrong_answer_audioSource.Play();
            Handheld.Vibrate();

        }
        
        

    }


    // Update is called once per frame
    void Update()
    {

        // Escape (the Android back key) leaves the level straight away, even with a panel open.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }


        // Runs every frame, so any click held outside an open panel closes it.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        HideIfClickedOutside(webPanelObj);
        HideIfClickedOutside(mailPanelObj);
        // Rewrites the coin label every frame, so coin changes made elsewhere also show up.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        // Reloads this level by name, which resets every slot, panel and removed key.
        SceneManager.LoadScene("level19");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen3");
        btn_audioSource.Play();
    }

    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level20");
        btn_audioSource.Play();
    }



    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Clears the rightmost non-empty slot, from 7 back to 1; with all slots empty it does nothing.
    /// </summary>
    public void EraseTextInputField()
    {
        if (!input_7.text.ToString().Equals(string.Empty))
        {
            input_7.text = string.Empty;
        }

        else if (!input_6.text.ToString().Equals(string.Empty))
        {
            input_6.text = string.Empty;
        }

        else if (!input_5.text.ToString().Equals(string.Empty))
        {
            input_5.text = string.Empty;
        }

        else if (!input_4.text.ToString().Equals(string.Empty))
        {
            input_4.text = string.Empty;
        }

        else if (!input_3.text.ToString().Equals(string.Empty))
        {
            input_3.text = string.Empty;
        }

        else if (!input_2.text.ToString().Equals(string.Empty))
        {
            input_2.text = string.Empty;
        }

        else if (!input_1.text.ToString().Equals(string.Empty))
        {
            input_1.text = string.Empty;
        }

        else
        {
            return;
        }

    }

    public void PasswordPopUpAnimation()
    {

        passwordPad_animator.SetTrigger("open_popup");
    }


    /// <summary>
    /// Any exception from SetTrigger is caught and dropped, so a close request from
    /// HideIfClickedOutside never ends the Update call with an error.
    /// </summary>
    public void PasswordPopUpAnimation_close()
    {
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }
        catch (Exception e)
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
        catch (Exception e)
        {
            e.Message.ToString();
        }
    }

    /// <summary>
    /// Meant to be called once the close animation ends; the password panel is only deactivated
    /// here, not when the trigger is set.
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

    private void HideIfClickedOutside(GameObject panel)
    {


        // GetMouseButton is true for as long as the button is held, so the close trigger may be
        // set on several frames until the panel becomes inactive. The test uses the panel's own
        // RectTransform and Camera.main.
        if (Input.GetMouseButton(0) &&
            panel.activeSelf &&
            !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {


            // The password and pause panels close through their animators and wait for their
            // completion callbacks; the other four are hidden at once.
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
            else if (panel.Equals(webPanelObj))
            {
                panel.SetActive(false);
            }
            else if (panel.Equals(mailPanelObj))
            {
                panel.SetActive(false);
            }
            else
            {
                return;
            }

        }
    }

    /// <summary>
    /// Hint 1 costs 40 coins once; after purchase the saved flag makes later presses free. Hint 2
    /// shows here only when both hints are owned, and its buy button is then hidden. Example: with
    /// 30 coins and no hint owned, the ad panel replaces the hint panel and nothing is charged.
    /// </summary>
    public void Hintbtn()
    {
        if (DataManger.isNineteenLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);

            if (DataManger.isNineteenLevelHint2Acquire())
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
            DataManger.saveNineteenLevelHint1State(1);
        }

        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Hint 2 costs 60 coins. It opens through the slide animator instead of being activated
    /// directly, and its button is hidden once owned.
    /// </summary>
    public void Hint2btn()
    {
        if (DataManger.isNineteenLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveNineteenLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }

        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Writes the correct letter for the first empty slot, chosen by position alone; letters
    /// already typed are not checked. Example: slots 1 and 2 hold any two characters, so slot 3
    /// gets "B" and 40 coins are taken. With all slots full nothing is written and nothing is
    /// charged. Filling slot 7 sets off the answer check.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)
        {
            

            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "W";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "E";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "B";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "M";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "A";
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
                input_7.text = "L";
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
    /// Empties all seven slots; emptying input_7 re-enters ValueChangeCheck, which returns at once.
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
    }


    private IEnumerator ActivationRoutine()
    {
        // A zero-second wait still suspends the coroutine, so the panel appears on a later frame
        // than the check.
        yield return new WaitForSeconds(0f);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();

    }

    /// <summary>
    /// Timeline from a correct answer: after 1s the pad closes and the door animation and sound
    /// start. At 3s the level-clear panel shows (onDoorOpenAnimationFinished can also show it). At
    /// 4s the play panel is enabled and the current level is saved as 20.
    /// </summary>
    private IEnumerator ActivationRoutines()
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
        DataManger.SaveCurrentLevel(20);

        // The clear flag is read before saveNineteenLevelClear writes it, so the 10-coin reward is
        // paid only on the first clear. Swapping these steps would mean it is never paid.
        if (!DataManger.isNineteenLevelClear())
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10);
            coin_text.text = DataManger.GetCoins().ToString();
        }

        else
        {

        }

        DataManger.saveNineteenLevelClear();

    }

    public void muteBackgroundMusic()
    {
        // The icon is read afterwards from the "Muted" preference, so it shows whatever
        // ToggleSound leaves in that key.
        background_Music.ToggleSound();
        updateIcon();
    }

    public void updateIcon()
    {
        // A missing "Muted" key counts as 0, so music shows as on by default.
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
