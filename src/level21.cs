/*
 * Runs a six-letter password puzzle with a bomb sub-task and paid hints. Keypad handlers copy a
 * button label into the first empty of six input fields, and a listener on the sixth field joins
 * all six and compares the result. A match starts the success coroutine, which plays the door
 * animation, shows the level-clear screen, saves progress and pays a one-time coin reward. Any
 * other result starts the wrong-answer coroutine, which flashes a panel and clears the fields.
 * Coins are read and written through DataManger, and the coin label is refreshed after each spend
 * and again every frame in Update.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;




public class level21 : MonoBehaviour
{
    /// <summary>
    /// Looked up once in Start with FindObjectOfType, which returns null when no such component
    /// exists in the loaded scenes; muteBackgroundMusic calls into it.
    /// </summary>
    private Dont_kil_background_music background_Music; // Reference to the background music script

    int sceneIndex;
    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    public InputField input_5;
    public InputField input_6;
    /// <summary>
    /// Keypad buttons; BombPressed also hides 2, 3, 4 and 7 in pairs.
    /// </summary>
    public Button btn1,btn2,btn3,btn4,btn5,btn6,btn7,btn8,btn9,btn0;
    /// <summary>
    /// Each digit handler enters its label's text, so the keypad produces whatever these labels
    /// show.
    /// </summary>
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text;
    public Text coin_text;

    string inputValue;
    public GameObject passPopUP_Obj; // passoword Input
    public GameObject levelClearObj; // Level Clear Screen
    public GameObject PausePanelObj; // Pause Panel Object
    public GameObject hintPanelObj; // hint Panel Object hint_panel
    public GameObject adCoinPanelObj; // ad coin Panel Object
    public GameObject wrongAnswerPanelObj; // wrong anser Panel Object
    public Animator animator;
    public Animator passwordPad_animator;
    public Animator pausePad_animator;

    public AudioClip btn_click_audioClip; // button click sound clip
    public AudioSource btn_audioSource; // button click audio source
    public AudioClip door_audio_clip; // door animation sound
    public AudioSource door_audio_source; // door animation adio source
    public AudioClip level_clear_audioClip; // level clear sound
    public AudioSource level_clear_audioSource; // level clear audio source
    public AudioClip wrong_answer_audioClip; // wrong answer sound
    public AudioSource wrong_answer_audioSource; // wrong answer audio source

    public Button musicToggleButton;   //Sound toogle icon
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


    /// <summary>
    /// Each audio source gets its clip here, so later handlers only call Play. The answer check is
    /// attached to input_6 because that field is filled last.
    /// </summary>
    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        input_6.onValueChanged.AddListener(a =>
        {
            ValueChangeCheck();
        });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();
    }

    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    /// <summary>
    /// Spends 40 coins to remove a pair of keypad buttons: the right pair 3 and 7 first, then the
    /// left pair 2 and 4. The coin test is strict, so exactly 40 coins opens the ad-coin panel
    /// instead. Example: with 100 coins, the first press leaves 60, the second leaves 20 and shows
    /// bomb_deactivate, and a third opens the ad panel.
    /// </summary>
    public void BombPressed()
    {
        // 3&7   Right pair  3-7
        // 2&4   Left Pair  2-4
        if (btn3.IsActive() && btn7.IsActive() && DataManger.GetCoins() > 40)
        {
            btn3.gameObject.SetActive(false);
            btn7.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
           
        }
        else if (btn2.IsActive() && btn4.IsActive() && DataManger.GetCoins() > 40)
        {
            btn2.gameObject.SetActive(false);
            btn4.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            // Only the second pair removal shows this object.
            bomb_deactivate.SetActive(true);
        }
        else
        {
            // Reached when both pairs are already gone or coins are 40 or fewer; the password pad
            // is hidden while the ad panel opens.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }

    #region "Button Click Checks"
    /// <summary>
    /// Each digit handler below repeats this pattern: take the label text, place it through
    /// CheckEmptyField, then play the click sound.
    /// </summary>
    public void ButtonOneClick()
    {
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

    /// <summary>
    /// Writes the value into the first empty field, scanning input_1 to input_6, and drops the key
    /// press when all six hold text. Example: with input_1 and input_2 filled, a key press fills
    /// input_3. Filling input_6 fires its onValueChanged listener, which checks the answer.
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
    }
    /// <summary>
    /// Runs on every change of input_6 and does nothing while that field is empty, for example
    /// after erasing or ClearFields. Otherwise it joins the six texts in order and compares them
    /// case-sensitively with the answer. A match starts ActivationRoutines; any other string starts
    /// ActivationRoutine, plays the wrong-answer sound and vibrates the device.
    /// </summary>
    public void ValueChangeCheck()
    {
        if (input_6.text.ToString().Equals(string.Empty))
        {

        }
        else 
        {
            // These locals shadow the fields of the same names, so the fields are read through
            // this.
            string input_1 = this.input_1.text.ToString();
            string input_2 = this.input_2.text.ToString();
            string input_3 = this.input_3.text.ToString();
            string input_4 = this.input_4.text.ToString();
            string input_5 = this.input_5.text.ToString();
            string input_6 = this.input_6.text.ToString();

            string answerStr = (input_1 + input_2 + input_3 + input_4 + input_5 + input_6);
            if (answerStr == "TEABAG")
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
    /// <summary>
    /// Escape returns to the Home scene. The panel checks run every frame, and the coin label is
    /// rewritten each frame so it shows coins changed anywhere.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        coin_text.text = DataManger.GetCoins().ToString();

    }
    #region "Buttons Clicks
    /// <summary>
    /// Scene-change handlers, each playing the click sound after requesting the load. CurrentScreen
    /// reloads level21 by name, which starts the puzzle again with empty fields.
    /// </summary>
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    public void CurrentScreen()
    {
        SceneManager.LoadScene("level21");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen3");
        btn_audioSource.Play();
    }
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level22");
        btn_audioSource.Play();
    }
    #endregion

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }
    #region "Eraser Button"
    /// <summary>
    /// Clears the last filled field, checking input_6 down to input_1, so repeated presses erase
    /// from right to left; with all fields empty it does nothing. Clearing input_6 fires its
    /// listener, which ignores an empty value.
    /// </summary>
    public void EraseTextInputField()
    {
        if (input_6.text.ToString().Equals(string.Empty) )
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
    #endregion

    #region "Password PopUp Open Close Logic"
    /// <summary>
    /// The pads open and close through animator triggers. The close triggers leave the objects
    /// active; passwordCloseAnimationCompleted and pauseCloseAnimationCompleted deactivate them.
    /// </summary>
    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");

    }
    public void PasswordPopUpAnimation_close()
    {
        // Any exception from setting the trigger is caught and discarded, so the caller carries
        // on.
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

    /// <summary>
    /// Acts while the left mouse button is held, the panel is active and the pointer lies outside
    /// the panel's RectTransform as seen by Camera.main. The password and pause panels close
    /// through their animators, while the hint and ad-coin panels are deactivated at once. Because
    /// the check uses a held button, it repeats each frame until the panel is inactive.
    /// </summary>
    private void HideIfClickedOutside(GameObject panel)
    {
        if (Input.GetMouseButton(0) && panel.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
            if (panel.Equals(passPopUP_Obj))
            {
                PasswordPopUpAnimation_close();
            }
            else  if (panel.Equals(PausePanelObj))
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
    #region "Hint Logics"

    /// <summary>
    /// Once hint 1's saved flag is set, presses reopen its slide at no cost, and they also show
    /// hint 2's slide and hide its button if hint 2 was bought. A first purchase needs at least 40
    /// coins; with fewer coins, the ad-coin panel replaces the hint panel.
    /// </summary>
    public void Hintbtn()
    {
        // Cost of Hint 1 is 40
        if (DataManger.isTwentyoneLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isTwentyoneLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }
        }
        else
        {
            if(DataManger.GetCoins() >= 40)
            {
                hintSlide.gameObject.SetActive(true);
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
                // The flag is saved after charging, so the next press takes the free branch.
                DataManger.saveTwentyoneLevelHint1State(1);
            }
            else
            {
                adCoinPanelObj.gameObject.SetActive(true);
                hintPanelObj.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Hint 2 costs 60 once: with its saved flag it opens its slide again for nothing. Its button
    /// is hidden after the purchase.
    /// </summary>
    public void Hint2btn()
    {
        // Cost of Hint 2 is 60

        if (DataManger.isTwentyoneLevelHint2Acquire())
        {
            // Hint 2 opens through its slide animator, whereas hint 1 activates its slide object
            // directly.
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveTwentyoneLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }


    /// <summary>
    /// Reveals the correct letter for the first empty field at 40 coins each. Example: with 100
    /// coins and two fields filled, input_3 gets its letter and 60 coins remain. Nothing is charged
    /// when all six fields hold text. Below 40 coins, the ad-coin panel opens and the password pad
    /// is hidden. Filling input_6 this way triggers the answer check, just like a key press.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)
        {

            if (input_1.text.ToString().Equals(string.Empty)) 
            {
                input_1.text = "T";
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
                input_3.text = "A";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "B";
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
                input_6.text = "G";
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
    #endregion
    /// <summary>
    /// Empties all six fields; setting input_6 fires its listener, which ignores the empty value.
    /// </summary>
    public void ClearFields()
    {
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        input_6.text = string.Empty;
    }
    /// <summary>
    /// Wrong-answer sequence: the panel shows after a zero-second wait, stays for one second, then
    /// hides, and the fields are cleared so the entry starts over.
    /// </summary>
    private IEnumerator ActivationRoutine()
    {
        yield return new WaitForSeconds(0);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();
    }
    /// <summary>
    /// Success sequence over about four seconds: after 1 s the password pad hides and the door
    /// opens with its sound, after 2 more the level-clear screen shows, and after 1 more the bomb
    /// image is disabled and the play panel shown. Level 22 is saved as current. The 5-coin reward
    /// is paid only while the level-clear flag is unset, and the flag is saved after that check, so
    /// replays pay nothing.
    /// </summary>
    private IEnumerator ActivationRoutines()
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
        DataManger.SaveCurrentLevel(22);
        if (DataManger.isTwentyOneLevelClear())
        {
        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveTwentyOneLevelClear();
    }


    #region "Background Music Toggle Logic"
    /// <summary>
    /// Calls ToggleSound on the background music object, then redraws the icon from the stored
    /// preference.
    /// </summary>
    public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        updateIcon();
    }
    /// <summary>
    /// Reads the Muted preference, which defaults to 0 when unset; 0 shows the music-on sprite and
    /// any other value shows the off sprite.
    /// </summary>
    public void updateIcon()
    {
        int isMuted = PlayerPrefs.GetInt("Muted", 0);
        if (isMuted == 0)
        {
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }
        else
        {
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;
        }
    }
    #endregion

    public  void SaveHint()
    {
    }
}
