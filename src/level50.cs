/*
 * Runs a puzzle level whose six input fields are filled one character per button tap and compared
 * as text once the sixth field changes. Each tap passes the button's label through CheckEmptyField
 * into the first empty field, and setting input_6 fires its listener, so ValueChangeCheck runs on
 * every change to that field. A match runs a timed coroutine that opens the door, shows the clear
 * screen and pays a one-time 5-coin reward. A miss flashes the wrong-answer panel, vibrates and
 * empties the fields. Coins read through DataManger pay for the bomb, two hints and per-character
 * reveals, and Update redraws the balance every frame.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;

public class level50 : MonoBehaviour
{
    /// <summary>
    /// Found by type in Start, not assigned in the Inspector; only muteBackgroundMusic uses it.
    /// </summary>
    Dont_kil_background_music background_Music;

    int sceneIndex;
    /// <summary>
    /// The six fields are filled left to right by CheckEmptyField and AddHintTextInputField and
    /// emptied right to left by EraseTextInputField; their joined text is the guess.
    /// </summary>
    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    public InputField input_5;
    public InputField input_6;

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
    /// Holds the label of the last tapped button; each click handler overwrites it before passing
    /// it on.
    /// </summary>
    string inputValue;

    public GameObject passPopUP_Obj;
    public GameObject levelClearObj;
    public GameObject PausePanelObj;
    public GameObject hintPanelObj;
    public GameObject adCoinPanelObj;
    public GameObject wrongAnswerPanelObj;


    public Animator animator;
    public Animator passwordPad_animator;
    public Animator pausePad_animator;




    //Sounds
    public AudioClip btn_click_audioClip;
    public AudioSource btn_audioSource;

    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;

    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;

    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;


    //Music On  Off
    public Button musicToggleButton;  // Reference to the UI Button
    public Sprite music_on_sprite;   // Reference to the Music On sprite
    public Sprite music_off_sprite;  // Reference to the Music Off sprite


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
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;


        // Only the last field is watched, so a change to an earlier field alone never starts a
        // check.
        input_6.onValueChanged.AddListener((string a) =>
        {
            ValueChangeCheck();
        });
       

        sceneIndex = SceneManager.GetActiveScene().buildIndex;




        // Sets the first balance shown; Update rewrites it on every frame after this.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

   /// <summary>
   /// Spends 40 coins to hide two buttons. The first press removes btn1 and btn9; once they are
   /// gone, the next press removes btn3 and btn6, and only that pair shows bomb_deactivate.
   /// Example: with 80 coins, two presses leave 0. A third press, with both pairs hidden or under
   /// 40 coins, opens the ad-coin panel and closes the password popup.
   /// </summary>
   public void BombPressed()
    {
        // IsActive turns false once the GameObject is deactivated, so each pair is bought once per
        // scene load.
        if (btn1.IsActive() && btn9.IsActive() && DataManger.GetCoins()>=40)
        {
            btn1.gameObject.SetActive(false);
            btn9.gameObject.SetActive(false);

            // The balance is read back after the save so the label matches the stored value.
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();

           

        }
        else if(btn3.IsActive() && btn6.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn3.gameObject.SetActive(false);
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


    /// <summary>
    /// Each handler reads its button's label rather than a fixed character, so what gets entered
    /// follows the label text.
    /// </summary>
    public void ButtonOneClick()
    {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }


    /// <summary>
    /// Shows the clear screen with its sound; ActivationRoutines activates levelClearObj
    /// separately, without this sound.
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
        CheckEmptyField( inputValue);
        btn_audioSource.Play();
    }




    /// <summary>
    /// Puts the value in the first empty field, checking input_1 through input_6 in order; when all
    /// six hold text, the tap is ignored. Example: with three fields filled, the value goes to
    /// input_4.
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
    /// Fires on every change of input_6, including the clears from ClearFields and
    /// EraseTextInputField, so an empty input_6 returns straight away.
    /// </summary>
    public void ValueChangeCheck()
    {
        if (input_6.text.ToString().Equals(string.Empty))
        {
            return;
        }
        else 
        {
            string value1 = input_1.text.ToString();
            string value2 = input_2.text.ToString();
            string value3 = input_3.text.ToString();
            string value4 = input_4.text.ToString();
            string value5 = input_5.text.ToString();
            string value6 = input_6.text.ToString();

            // Each field is expected to hold one character, so six filled fields join into a
            // six-character guess.
            string password = value1 + value2 + value3 + value4 + value5 + value6;

            // The comparison is an exact, case-sensitive string match; no number parsing is
            // involved.
            if (password == "TURING")
            {
                StartCoroutine(ActivationRoutines());
               
            }
            else
            {
                 // The wrong-answer coroutine empties every field after a second, which runs this
                 // method again with an empty input_6.
                 StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

        // Escape is also what Unity reports for the Android back button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {


            SceneManager.LoadScene("Home");
        }

        // On each frame, a held left click outside any open panel dismisses it.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);

        // Redrawn every frame, so coin changes from any method appear without extra calls.
        coin_text.text = DataManger.GetCoins().ToString();
    }


    #region Click Position
    public void Home()
    {

        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        // Reloads this level, returning fields, panels and hidden buttons to their scene state.
        SceneManager.LoadScene("level50");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen6");
        btn_audioSource.Play();
    }
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level51");
        btn_audioSource.Play();
    }
    #endregion Click Position


    public void BtnClickSound() 
    {
        btn_audioSource.Play();
    }

    #region Erase text
    /// <summary>
    /// Clears only the last filled field, working back from input_6 to input_1; when all are empty,
    /// nothing changes.
    /// </summary>
    public void EraseTextInputField()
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
    #endregion Erase text


   
    /// <summary>
    /// GetMouseButton is true on each frame the button is held, not only on the press. The password
    /// and pause panels only get a close trigger and stay active until their close-completed
    /// methods run. The hint and ad-coin panels are switched off at once.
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

    #region hint work
    /// <summary>
    /// The first purchase costs 40 coins and stores the flag, so later presses never charge again.
    /// With the flag set, the hint slide is shown, and so is hint 2's slide, with its button hidden,
    /// once that hint is owned too.
    /// </summary>
    public void Hintbtn()
    {
        if (DataManger.isFiftyLevelHint1Acquire() == true)
        {
            hintSlide.gameObject.SetActive(true);


            if (DataManger.isFiftyLevelHint2Acquire() == true)
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);

            }


        }

        else
        {



            // If hint 1 is not owned, at least 40 coins buys it. The slide shows, the coins are
            // taken and the owned flag is stored, in that order. With fewer coins, the ad-coin
            // panel replaces the hint panel.
            if (DataManger.GetCoins() >= 40)
            {

                hintSlide.gameObject.SetActive(true);

                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();


                DataManger.saveFiftyLevelHint1State(1);
                
            }

            else
            {
                adCoinPanelObj.gameObject.SetActive(true);
                hintPanelObj.SetActive(false);
            }

        }

    }

    /// <summary>
    /// Hint 2 costs 60 coins and opens through the slide animator trigger rather than by activating
    /// hint2Slide. Once the flag is stored, later presses reopen it for free and keep its button
    /// hidden.
    /// </summary>
    public void Hint2btn()
    {
        if (DataManger.isFiftyLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();

            DataManger.saveFiftyLevelHint2State(1);

            hint2_btn.gameObject.SetActive(false);

        }

        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }


    /// <summary>
    /// For 40 coins each, fills the first empty field with the character expected at that position,
    /// regardless of what earlier fields hold. Example: with 100 coins and empty fields, two
    /// presses give "T" and "U" and leave 20; a third opens the ad panel. If all six are filled,
    /// even with enough coins, nothing is charged.
    /// </summary>
    public void AddHintTextInputField()
    {

        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                // The six reveal characters, in field order, spell the exact string
                // ValueChangeCheck accepts.
                input_1.text = "T";

                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "U";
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
                input_4.text = "I";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "N";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                // Filling input_6 fires its listener, so buying the last character runs the answer
                // check at once.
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
    #endregion hint work




    /// <summary>
    /// Clearing input_6 here fires ValueChangeCheck again, which returns because that field is now
    /// empty.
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
    /// WaitForSeconds(0f) still yields, so the wrong-answer panel appears on a later frame, stays
    /// for one second, then every field is emptied.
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
    /// Timeline: one second after the match, the popup hides and the door opens with sound. Two
    /// seconds later the clear screen shows. A further second later the play panel appears, about
    /// four seconds in all.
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

        // The 5-coin reward is paid only while the clear flag is unset; because the flag is saved
        // after this check, replays earn nothing more.
        if (DataManger.isFiftyLevelClear() == true)
        {
           
           
        }
        else
        {
           
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }

        
        DataManger.saveFiftyLevelClear();

       

    }

    #region passwordPad Animation
    /// <summary>
    /// The trigger names in these methods must match parameters in the attached Animator
    /// controllers.
    /// </summary>
    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");

    }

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

    #endregion passwordPad Animation



    #region pausePad Animation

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

    #endregion pausePad Animation


    /// <summary>
    /// Hides the popup for good; the close trigger alone leaves passPopUP_Obj active, so this must
    /// be called after the close plays.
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

    #region Music Button
    /// <summary>
    /// Refreshes the icon from the stored preference after the toggle, rather than flipping it from
    /// a field in this class.
    /// </summary>
    public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
        // With no saved value, the default of 0 gives the on sprite; any nonzero value gives the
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
    #endregion
}
