/*
 * Runs a five-digit keypad lock with paid helpers. Digits fill input_1 to input_5 in order, and
 * writing input_5 fires the listener set in Start, so ValueChangeCheck compares the joined number
 * with a constant. A match opens the door on a timed coroutine, saves level 11 as current and pays
 * 10 coins on the first clear; a mismatch flashes a panel, vibrates and clears the fields. Coins,
 * read and saved through DataManger, buy two one-time hints, the next digit of the code, or a bomb
 * that hides pairs of digit buttons. Too few coins opens the ad-coin panel instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
public class level10 : MonoBehaviour
{
    /// <summary>
    /// Found in Start; muteBackgroundMusic toggles sound through it.
    /// </summary>
    Dont_kil_background_music background_Music;
    private int sceneIndex;
    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    public InputField input_5;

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

    /// <summary>
    /// Holds the last digit label read by a button handler before it goes to CheckEmptyField.
    /// </summary>
    private string inputValue;

    public GameObject passPopUP_Obj;
    public GameObject levelClearObj;
    public GameObject PausePanelObj;
    public GameObject hintPanelObj;
    public GameObject adCoinPanelObj;
    public GameObject wrongAnswerPanelObj;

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

    /// <summary>
    /// Slides revealed by Hintbtn when hint 1 is saved as bought, and also hint 2 when that one is
    /// saved.
    /// </summary>
    public GameObject hintSlide;
    public GameObject hint2Slide;
    public Animator slidePanel_animator;
    public Animator slidehint2_animator;

    public Button hint_btn1;
    public Button hint2_btn;

    public Image d_active_img;
    public GameObject active_play_panel;


    /// <summary>
    /// Shown by BombPressed after the second pair of digit buttons is removed.
    /// </summary>
    public GameObject bomb_deactivate;
    public Button bomb_Btn;
    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;
        // Only input_5 is watched, so the check runs once the last slot gets text. Clearing
        // input_5 also fires the listener, and ValueChangeCheck ignores an empty field.
        input_5.onValueChanged.AddListener((string a) =>
        {
            ValueChangeCheck();
        });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        // Initial balance; Update rewrites the label every frame afterwards.
        this.coin_text.text = DataManger.GetCoins().ToString();
    }
    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    /// <summary>
    /// Each use costs 40 coins and hides two digit buttons in a fixed order: btn2 and btn6 first,
    /// then btn8 and btn0, and the second use also shows bomb_deactivate. For example, 100 coins
    /// leave 60 after the first press and 20 after the second. With fewer than 40 coins, or with
    /// both pairs already hidden, the else branch opens the ad-coin panel and hides the password
    /// popup.
    /// </summary>
    public void BombPressed()
    {
        // IsActive turns false once a button's object is deactivated, which is how a pair that was
        // already removed is skipped.
        if (this.btn2.IsActive() && this.btn6.IsActive() && DataManger.GetCoins() >= 40)
        {
            this.btn2.gameObject.SetActive(false);
            this.btn6.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins()-40);
            this.coin_text.text = DataManger.GetCoins().ToString();
        } else if(this.btn8.IsActive() && this.btn0.IsActive() && DataManger.GetCoins() >= 40)
        {
            this.btn8.gameObject.SetActive(false);
            this.btn0.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            this.coin_text.text = DataManger.GetCoins().ToString();
            // Only the second pair's removal reveals bomb_deactivate; the first pair just spends
            // coins and hides buttons.
            this.bomb_deactivate.SetActive(true);

        } else
        {
            this.adCoinPanelObj.SetActive(true);
            this.passPopUP_Obj.SetActive(false);
        }

    }
    /// <summary>
    /// Each digit handler enters its button's label text, not a fixed digit, and then plays the
    /// click.
    /// </summary>
    public void ButtonOneClick()
    {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    /// <summary>
    /// Shows the clear panel with its sound; the success coroutine shows the same panel on its own
    /// timer without this sound.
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
    /// Fills left to right: the first empty field of the five takes the digit, and a press with all
    /// five full is ignored. Writing input_5 triggers the code check.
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
    }

    public void ValueChangeCheck()
    {
        // There is nothing to check while input_5 is empty, which also covers the listener call
        // made when input_5 is cleared.
        if (input_5.text.ToString().Equals(string.Empty))
        {
           
        }
        else
        {
            string field_1 = input_1.text.ToString();
            string field_2 = input_2.text.ToString();
            string field_3 = input_3.text.ToString();
            string field_4 = input_4.text.ToString();
            string field_5 = input_5.text.ToString();
            // Joined as strings before parsing, so "1","2","3","4","5" gives 12345. A leading "0"
            // disappears in the parse, so a code starting with 0 compares as a four-digit number.
            string password = field_1 + field_2 + field_3 + field_4 + field_5;

            if (int.Parse(password) == 45753)
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // On a wrong code the panel coroutine, the sound and the vibration start together,
                // and the fields clear a second later.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();//vibrations
            }
        }

    }

    void Update()
    {
        // Escape returns to the Home scene from any state.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }

        // These panels close on a press outside them; HideIfClickedOutside skips inactive ones.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // The balance is re-read each frame, so spends and rewards made anywhere appear within a
        // frame.
        this.coin_text.text = DataManger.GetCoins().ToString();
    }

    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        SceneManager.LoadScene("level10");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        // Going back loads levelScreen2, the level-select scene for this level.
        SceneManager.LoadScene("levelScreen2");
        btn_audioSource.Play();
    }

    /// <summary>
    /// Loads level11 directly; the saved current level was already set to 11 by the success
    /// coroutine.
    /// </summary>
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level11");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }
    /// <summary>
    /// Works as backspace: it empties the highest filled field, from input_5 down to input_1, one
    /// per call. With all five empty nothing changes.
    /// </summary>
    public void EraseTextInputField()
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

    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");

    }
    public void PasswordPopUpAnimation_close()
    {
        // Any exception from the trigger is caught and only stored in a local, so the caller goes
        // on.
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



    /// <summary>
    /// Deactivates the popup. Closing from HideIfClickedOutside only sets the trigger, so the panel
    /// stays active until this runs.
    /// </summary>
    public void passwordCloseAnimationCompleted()
    {
        this.passPopUP_Obj.gameObject.SetActive(false);
    }
    public void pauseCloseAnimationCompleted()
    {
        this.PausePanelObj.gameObject.SetActive(false);
    }

    public void OpenPausePanelAnimation()
    {
        pausePad_animator.SetTrigger("open_pause");
    }
    void HideIfClickedOutside(GameObject panel)
    {
        // While the button is held this passes on each frame, so the close trigger can be set more
        // than once per press. The test uses the panel's RectTransform and Camera.main.
        if (Input.GetMouseButton(0) && panel.activeSelf &&
            !RectTransformUtility.RectangleContainsScreenPoint
               (panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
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
            else if (panel.Equals(adCoinPanelObj)) {
                panel.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hint 1 costs 40 coins and is charged once. After purchase, pressing again shows hintSlide
    /// instead. When hint 2 is also saved as bought, its slide is shown and its button hidden.
    /// </summary>
    public void Hintbtn()
    {
        // Once hint 1 is saved, a press shows its slide again for free; hint2Slide is shown here
        // only if hint 2 is saved too.
        if (DataManger.isTenLevelHint1Acquire())
        {
            this.hintSlide.gameObject.SetActive(true);
            if (DataManger.isTenLevelHint2Acquire())
            {
                this.hint2Slide.gameObject.SetActive(true);
              
                this.hint2_btn.gameObject.SetActive(false);
            }
            else
            {
            }

        }
        else {

            // The purchase runs in this order: show the slide, charge 40, refresh the label, then
            // save the flag. For example, 100 coins become 60, and later presses take the branch
            // above.
            if (DataManger.GetCoins() >= 40)
            {
                this.hintSlide.gameObject.SetActive(true);

                DataManger.SaveCoins(DataManger.GetCoins() - 40);

                this.coin_text.text = DataManger.GetCoins().ToString();

                DataManger.saveTenLevelHint1State(1);
            } else
            {
                // Too few coins swaps the hint panel for the ad-coin panel.
                this.adCoinPanelObj.gameObject.SetActive(true);
                this.hintPanelObj.SetActive(false);
            }
            
            
        }

    }

    public void Hint2btn()
    {

        // Hint 2 costs 60 coins once: a saved hint 2 opens its slide again for nothing. hint2_btn is
        // hidden after purchase, and Hintbtn hides it again when both hints are saved.
        if (DataManger.isTenLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");

            DataManger.SaveCoins(DataManger.GetCoins() - 60);

            this.coin_text.text = DataManger.GetCoins().ToString();

            DataManger.saveTenLevelHint2State(1);

            this.hint2_btn.gameObject.SetActive(false);
        } else
        {
            // Below 60 coins the hint panel is swapped for the ad-coin panel and nothing is
            // charged.
            this.adCoinPanelObj.gameObject.SetActive(true);
            this.hintPanelObj.SetActive(false);
        }
        
    }
    /// <summary>
    /// Buys one digit: the first empty field gets the digit the code constant has at that slot (4,
    /// 5, 7, 5, 3 in order) for 40 coins, and a full row charges nothing. The balance check covers
    /// one purchase, so 80 coins buy two digits over two presses. Filling input_5 this way fires
    /// the code check as usual.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)
        {

            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "4";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);

                this.coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "5";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);

                this.coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "7";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);

                this.coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "5";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);

                this.coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "3";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);

                this.coin_text.text = DataManger.GetCoins().ToString();
            }
        }
        else {
            // Below 40 coins the password popup is hidden and the ad-coin panel shown, even when
            // every field is already filled.
            this.adCoinPanelObj.gameObject.SetActive(true);
            this.passPopUP_Obj.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clearing input_5 fires its listener once more; ValueChangeCheck then finds it empty and does
    /// nothing.
    /// </summary>
    public void ClearFields()
    {
        this.input_1.text = string.Empty;
        this.input_2.text = string.Empty;
        this.input_3.text = string.Empty;
        this.input_4.text = string.Empty;
        this.input_5.text = string.Empty;

    }

    IEnumerator ActivationRoutine()
    {
        // The zero wait pushes the panel to a later frame, after ValueChangeCheck returns.
        yield return new WaitForSeconds(0f);
        this.wrongAnswerPanelObj.SetActive(true);



        // The wrong-answer panel stays for one second before the fields are wiped for another try.
        yield return new WaitForSeconds(1f);
        this.wrongAnswerPanelObj.SetActive(false);
        this.ClearFields();




    }

    /// <summary>
    /// Runs the success sequence, four seconds in all. At 1 s the popup hides and the door opens
    /// with its sound, at 3 s the clear panel shows, and at 4 s the play panel is enabled and
    /// progress is saved.
    /// </summary>
    IEnumerator ActivationRoutines()
    {

        yield return new WaitForSeconds(1f);
        passPopUP_Obj.gameObject.SetActive(false);

        animator.SetTrigger("open");
        door_audio_source.Play();

        yield return new WaitForSeconds(2f);
        this.levelClearObj.SetActive(true);

        yield return new WaitForSeconds(1f);

        this.d_active_img.enabled = false;
        this.active_play_panel.SetActive(true);

        // Level 11 is saved as current on every clear. The 10-coin reward depends on the cleared
        // flag, which is set just after, so only the first clear pays.
        DataManger.SaveCurrentLevel(11);
        if (DataManger.isTenLevelClear())
        {
            //no change
        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10);
            coin_text.text = DataManger.GetCoins().ToString();
        }

        DataManger.saveTenLevelClear();
    }

    /// <summary>
    /// The icon is refreshed after the toggle, so it matches the Muted pref as ToggleSound leaves
    /// it.
    /// </summary>
    public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
        // A missing or 0 Muted value shows the on sprite; any other value shows the off sprite.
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
