/*
 * Runs one puzzle level where the player types an eight-letter password on a keypad of ten
 * lettered buttons. Each button copies its label into the first empty of eight input fields.
 * Filling the eighth field fires a listener that joins all eight and compares the result with the
 * answer: a match runs a timed door-opening and level-clear coroutine, and a mismatch flashes a
 * wrong-answer panel and clears the fields. Hints, revealed letters and keypad removal cost coins
 * kept by DataManger, and too few coins opens the coin panel instead. Each frame, Update closes
 * open panels when the mouse is held outside them and redraws the coin label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class level44: MonoBehaviour
{ 
    /// <summary>
    /// Set in Start by FindObjectOfType, which gives null when no such object is loaded;
    /// muteBackgroundMusic calls ToggleSound on it.
    /// </summary>
    private Dont_kil_background_music background_Music;
    /// <summary>
    /// Build index of the active scene, written in Start and not read anywhere else in this class.
    /// </summary>
    private int sceneIndex;
   /// <summary>
   /// The order input_1 to input_8 is the order in which letters are filled, erased and joined into
   /// the password.
   /// </summary>
   public InputField input_1;
   public InputField input_2;
   public InputField input_3;
   public InputField input_4;
   public InputField input_5;
   public InputField input_6;
   public InputField input_7;
   public InputField input_8;
   /// <summary>
   /// Keypad buttons; BombPressed hides btn4 and btn7 first, then btn0 and btn6.
   /// </summary>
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
   /// The ButtonXClick handlers read these labels, so whatever a label shows in the scene is the
   /// letter that button types.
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
   /// <summary>
   /// Holds the last label a button handler copied; it is passed straight to CheckEmptyField.
   /// </summary>
   string inputValue;
   /// <summary>
   /// The password and pause panels close through animator triggers, while the hint and coin panels
   /// are hidden directly by HideIfClickedOutside.
   /// </summary>
   public GameObject passPopUP_Obj;
   public GameObject levelClearObj;
   public GameObject PausePanelObj;
   public GameObject hintPanelObj;
   public GameObject adCoinPanelObj;
   public GameObject wrongAnswerPanelObj;
   public Animator animator;
   public Animator passwordPad_animator;
   public Animator pausePad_animator;
   /// <summary>
   /// Each clip is assigned to its source once in Start, so later Play() calls need no clip
   /// argument.
   /// </summary>
   public AudioClip btn_click_audioClip;
   public AudioSource btn_audioSource;
   public AudioClip door_audio_clip;
   public AudioSource door_audio_source;
   public AudioClip level_clear_audioClip;
   public AudioSource level_clear_audioSource;
   public AudioClip wrong_answer_audioClip;
   public AudioSource wrong_answer_audioSource;

   public Button musicToggleButton;
   public Sprite music_on_sprite; // Reference to the image you want to toggle between
   public Sprite music_off_sprite;

   public GameObject hintSlide;
   public GameObject hint2Slide;
   public Animator slidePanel_animator;
   public Animator slidehint2_animator;
   public Button hint_btn1;
   public Button hint2_btn;
   public Image d_active_img;
   /// <summary>
   /// Shown in the final step of ActivationRoutines, when d_active_img is disabled.
   /// </summary>
   public GameObject active_play_panel;
   /// <summary>
   /// Shown only when BombPressed removes the second pair of buttons.
   /// </summary>
   public GameObject bomb_deactivate;
   

    // Start is called before the first frame update
    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        btn_audioSource.clip = btn_click_audioClip;
        
        door_audio_source.clip = door_audio_clip;

        level_clear_audioSource.clip = level_clear_audioClip;

        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only the last field is watched because keypad input fills fields in order, so a
        // non-empty input_8 means all eight are set. Emptying input_8 through ClearFields or
        // EraseTextInputField also fires this, and ValueChangeCheck then does nothing.
        input_8.onValueChanged.AddListener((a) => {
            ValueChangeCheck();
        });


        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        // Shows the starting balance, which Update then refreshes every frame.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    public void BombPressed()
    {
        // Works in two rounds. While btn4 and btn7 are active, 40 coins removes them. After that,
        // 40 coins removes btn0 and btn6. Example: 100 coins gives 60 after the first press, 20
        // after the second, and the third press opens the coin panel because both pairs are gone.
        if (btn4.IsActive()&& btn7.IsActive() && DataManger.GetCoins() >= 40) 
        {
            btn4.gameObject.SetActive(false);
            btn7.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() -40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if(btn0.IsActive() && btn6.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn0.gameObject.SetActive(false);
            btn6.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            bomb_deactivate.SetActive(true);
        }
        else
        {
            // Also reached with fewer than 40 coins; the password pad is hidden so the coin panel
            // is not covered.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }



    /// <summary>
    /// All ten digit handlers share this shape. The click sound plays even when all fields are full
    /// and CheckEmptyField changes nothing.
    /// </summary>
    public void ButtonOneClick()
    {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

   /// <summary>
   /// Does the same activation as the second step of ActivationRoutines, plus the level-clear
   /// sound.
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
    /// Writes to the first empty field found from input_1 onward. With all eight filled the call
    /// does nothing. Setting input_8 raises onValueChanged right away, so the password check runs
    /// inside this call.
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
    /// Nothing happens until input_8 has text. The joined string is then compared with == against
    /// the answer, which is case-sensitive.
    /// </summary>
    public void ValueChangeCheck()
    {
        if (input_8.text.ToString().Equals(string.Empty))
        {
        }
        else
        {

            string field_1 = input_1.text.ToString();
            string field_2 = input_2.text.ToString();
            string field_3 = input_3.text.ToString();
            string field_4 = input_4.text.ToString();
            string field_5 = input_5.text.ToString();
            string field_6 = input_6.text.ToString();
            string field_7 = input_7.text.ToString();
            string field_8 = input_8.text.ToString();

            // Example: fields F,O,R,E,H,E,A,D join to "FOREHEAD" and open the door. "FOREHEAE"
            // takes the wrong-answer branch.
            string password = (field_1 + field_2 + field_3 + field_4 + field_5 + field_6 + field_7 + field_8);

            if (password == "FOREHEAD")
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // The coroutine shows the wrong-answer panel for one second and then clears every
                // field, while the sound and vibration start right away.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();

                // Handheld.Vibrate has an effect only on handheld devices.
                Handheld.Vibrate();
            }


        }




    }



    // Update is called once per frame
    void Update()
    {
        // Escape, which is also the Android back key, leaves for the Home scene.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
           
        }

        // Checked every frame for each panel; inactive panels are skipped inside the helper.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);

        // Redrawing every frame keeps the label in step with coin changes made anywhere, including
        // other scripts.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    public void Home()
    {
        
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    public void CurrentScreen()
    {
        
        // Reloading this scene by name resets every field and panel to its scene state.
        SceneManager.LoadScene("level44");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        // Loads the level-selection scene for this group of levels.
        SceneManager.LoadScene("levelScreen5");
        btn_audioSource.Play();
    }

   public void MoveToNextLevel()
   {
        
        // The same level number is saved as current in ActivationRoutines.
        SceneManager.LoadScene("level45");
        btn_audioSource.Play();
   }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }


    /// <summary>
    /// Empties the last non-empty field, scanning from input_8 back to input_1. Example: with three
    /// letters typed, only input_3 is cleared. With every field empty, nothing changes.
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

    public void PasswordPopUpAnimation()
    {

        passwordPad_animator.SetTrigger("open_popup");
    }

    public void PasswordPopUpAnimation_close()
    {
        // Any exception from SetTrigger, such as an unassigned animator, is caught and its message
        // discarded, so the calling frame goes on.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }
        catch (Exception e)
        {
            e.Message.ToString();
        }
        
    }


    // Pause PopUp Animations 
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
    /// The close trigger only animates the pad, so the object stays active until this deactivates
    /// it.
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
    // when touched outside the panel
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
    /// A bought first hint reopens free, and a bought second hint is also shown with its button
    /// hidden. Otherwise the first hint costs 40 coins and its flag is saved. Example: 50 coins
    /// leaves 10. Below 40 coins, the coin panel replaces the hint panel.
    /// </summary>
    public void Hintbtn()
    {
        if (DataManger.isFourtyfourLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);

            if (DataManger.isFourtyfourLevelHint2Acquire())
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
            DataManger.saveFourtyfourLevelHint1State(1);

        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }

    }

    /// <summary>
    /// Costs 60 once; with the saved hint-2 flag it opens its slide again for nothing. The button is
    /// hidden afterwards.
    /// </summary>
    public void Hint2btn()
    {
        if (DataManger.isFourtyfourLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");

            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveFourtyfourLevelHint2State(1);

            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            // Reached without the saved flag and with fewer than 60 coins. No coins are taken.
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Reveals the answer letter for the first empty position, taking 40 coins for each letter
    /// placed. Since position n always gets the nth answer letter, letters typed earlier stay as
    /// they are. Filling input_8 this way also runs the password check.
    /// </summary>
    public void AddHintTextInputField()
    {

        // With all eight fields full and at least 40 coins, no branch matches and nothing is
        // charged.
        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "F";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "O";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "R";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "E";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "H";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "E";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty))
            {
                input_7.text = "A";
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
    /// Emptying input_8 fires its listener, which finds it empty and does nothing.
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
    }

    /// <summary>
    /// WaitForSeconds(0) defers showing the panel to a later frame. The panel then stays up for one
    /// second before the fields are cleared.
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
    /// Timeline after a correct answer: at 1 s the pad closes, the door trigger fires and the door
    /// sound plays; at 3 s the level-clear panel appears; at 4 s the play panel shows and level 45
    /// is saved as current.
    /// </summary>
    IEnumerator ActivationRoutines()
    {
        yield return new WaitForSeconds(1f);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();

  
        yield return new WaitForSeconds(2.0f);
        levelClearObj.SetActive(true);

        yield return new WaitForSeconds(1.0f);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);
        DataManger.SaveCurrentLevel(45);

        // The clear flag is read before saveFourtyfourLevelClear writes it, so the 5-coin reward
        // is paid only on the first clear. Example: 20 coins becomes 25, and replaying leaves it
        // at 25.
        if (DataManger.isFourtyfourLevelClear())
        {

        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveFourtyfourLevelClear();

 
    }








    public void muteBackgroundMusic()
    {
        // The icon refresh that follows reads the "Muted" key, so the icon reflects whatever that
        // key holds once ToggleSound returns.
        background_Music.ToggleSound();

        //After ToggleSound() is executed, we update our image
        updateIcon();
    }
    //The function that updates the icon
    public void updateIcon()
    {
        // A value of 0, or a missing key, shows the on sprite; any other value shows the off
        // sprite.
        int checkIfMuted = PlayerPrefs.GetInt("Muted", 0); //reads the key called "Muted", 0 if it does not exist

        if (checkIfMuted == 0)
        {
            // Change the texture of the object to the new image
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;

        }
        else
        {
            // Change the texture of the object to the new image
            musicToggleButton.GetComponent<Image>().sprite= music_off_sprite;
        }
    }





}
