using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Controller for the seven-letter door level. It fills the code slots from the letter pad, checks
/// the code once the last slot is filled, and spends coins on hints, single letters and hiding
/// keys.
/// </summary>
public class level35 : MonoBehaviour
{
    //***********Background music************
    Dont_kil_background_music background_Music;

    //***********sceneIndex************
    int sceneIndex;

    //***********InputField row 1************
    public InputField input_1, input_2, input_3, input_4, input_5, input_6, input_7;

    //***********Buttons************
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text;
    //-------coin text------

    public Text coin_text;
    //***********others layer************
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

    //***********audio clips************
    //---------click sound--------

    public AudioClip btn_click_audioClip;
    public AudioSource btn_audioSource;

    //---------right answer sound--------
    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;

    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;

    //---------wrong answer sound--------
    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;

    //------Background Music---------

    public Button musicToggleButton;
    public Sprite music_on_sprite, music_off_sprite;

    //------------hint panel layer-------------------

    public GameObject hintSlide, hint2Slide;
    public Animator slidePanel_animator;
    public Animator slidehint2_animator;
    public Button hint_btn1, hint2_btn;

    //------------kill bomb active----------------

    public Image d_active_img;
    public GameObject active_play_panel;

    //------------thirty five level (pop_up_bomb) deactivate----------------
    public GameObject bomb_deactivate;
    //----------------------------------------
    void Start()
    {
        //get reference of object
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        //get reference of sound
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only the seventh slot is watched, so the code is checked once the pad is full. Clearing
        // this slot also fires the listener.
        input_7.onValueChanged.AddListener(delegate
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

    //----------Bomb pressed action calling----------- 
    public void BombPressed()
    {
        // The first purchase hides keys 1 and 7 for 40 coins. Once either of them is hidden, the
        // next purchase hides key 9 and shows bomb_deactivate. When no step applies or coins are
        // below 40, the coin panel opens and the pad closes. Example: 100 coins become 60, then
        // 20, and the third press opens the coin panel.
        if (btn1.IsActive() && btn7.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn1.gameObject.SetActive(false);
            btn7.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn9.IsActive() && DataManger.GetCoins() >= 40)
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

    //---------btn1 work on click------------
    public void ButtonOneClick()
    {
        //---------get int String value--------
        inputValue = btn1_text.text.ToString();

        //-------empty field check with injecting value----------
        CheckEmptyField(inputValue);

        //--------button sound-----------
        btn_audioSource.Play();

    }

    //---------All answer row Field done , check animation complete after then show popup panel actions call.. : Note : Important
    public void onDoorOpenAnimationFinished()
    {
        // Called from the door animation's end event. This shows the clear panel and plays its
        // sound, separate from the timed display in ActivationRoutines.
        levelClearObj.gameObject.SetActive(true);
        level_clear_audioSource.Play();

    }

    //---------btn2 work on click------------
    public void ButtonTwoClick()
    {
        //---------get int String value--------
        inputValue = btn2_text.text.ToString();

        //-------empty field check with injecting value----------
        CheckEmptyField(inputValue);

        //--------button sound-----------
        btn_audioSource.Play();
    }

    //---------btn3 work on click------------
    public void ButtonThreeClick()
    {
        //---------get int String value--------
        inputValue = btn3_text.text.ToString();

        //-------empty field check with injecting value----------
        CheckEmptyField(inputValue);

        //--------button sound-----------
        btn_audioSource.Play();
    }

    //---------btn4 work on click------------
    public void ButtonFourClick()
    {
        //---------get int String value--------
        inputValue = btn4_text.text.ToString();

        //-------empty field check with injecting value----------
        CheckEmptyField(inputValue);

        //--------button sound-----------
        btn_audioSource.Play();
    }

    //---------btn5 work on click------------
    public void ButtonFiveClick()
    {
        //---------get int String value--------
        inputValue = btn5_text.text.ToString();

        //-------empty field check with injecting value----------
        CheckEmptyField(inputValue);

        //--------button sound-----------
        btn_audioSource.Play();
    }

    //---------btn6 work on click------------
    public void ButtonSixClick()
    {
        //---------get int String value--------
        inputValue = btn6_text.text.ToString();

        //-------empty field check with injecting value----------
        CheckEmptyField(inputValue);

        //--------button sound-----------
        btn_audioSource.Play();
    }

    //---------btn7 work on click------------
    public void ButtonSevenClick()
    {
        //---------get int String value--------
        inputValue = btn7_text.text.ToString();

        //-------empty field check with injecting value----------
        CheckEmptyField(inputValue);

        //--------button sound-----------
        btn_audioSource.Play();
    }

    //---------btn8 work on click------------
    public void ButtonEightClick()
    {
        //---------get int String value--------
        inputValue = btn8_text.text.ToString();

        //-------empty field check with injecting value----------
        CheckEmptyField(inputValue);

        //--------button sound-----------
        btn_audioSource.Play();
    }

    //---------btn9 work on click------------
    public void ButtonNineClick()
    {
        //---------get int String value--------
        inputValue = btn9_text.text.ToString();

        //-------empty field check with injecting value----------
        CheckEmptyField(inputValue);

        //--------button sound-----------
        btn_audioSource.Play();
    }

    //---------btn0 work on click------------
    public void ButtonZeroClick()
    {
        //---------get int String value--------
        inputValue = btn0_text.text.ToString();

        //-------empty field check with injecting value----------
        CheckEmptyField(check_field: inputValue);

        //--------button sound-----------
        btn_audioSource.Play();
    }

    ////Perform empty input field func call when text will show for the first time
    public void CheckEmptyField(string check_field)
    {
            // Letters go into the first empty slot from 1 to 7. With all seven full the press
            // changes nothing, though its click still sounds.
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
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = check_field;
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = check_field;
            }
            else if(input_7.text.ToString().Equals(string.Empty))
            {
                input_7.text = check_field;
            }
        

    }

    ////Perform value change during run time field
    public void ValueChangeCheck()
    {
         // ClearFields and EraseTextInputField set this slot to empty, which calls back here.
         // Returning early on empty keeps a clear from counting as a wrong guess.
         if(input_7.text.ToString().Equals(string.Empty))
         { 
         }
         else
         {
            string character_1 = input_1.text.ToString();
            string character_2 = input_2.text.ToString();
            string character_3 = input_3.text.ToString();
            string character_4 = input_4.text.ToString();
            string character_5 = input_5.text.ToString();
            string character_6 = input_6.text.ToString();
            string character_7 = input_7.text.ToString();

            // Each slot holds one key label, so "N"+"E"+"T"+"W"+"O"+"R"+"K" gives the match. The
            // comparison is case-sensitive.
            string DestinationPassword = character_1 + character_2 + character_3 + character_4 + character_5 + character_6 + character_7;
                if(DestinationPassword == "NETWORK")
                {
                    // This runs inside the value-change callback. The door sequence is deferred to
                    // a coroutine so the panels change after this call has returned.
                    StartCoroutine(ActivationRoutines());
                    
                   
                }
                else
                {
                    // The wrong-answer panel shows for one second, then the slots are cleared.
                    // That clear re-enters ValueChangeCheck and stops at the empty check.
                    StartCoroutine(ActivationRoutine());
                    wrong_answer_audioSource.Play();

                    //Vibrate mobile
                    Handheld.Vibrate();

                }

         }

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }

        // This runs every frame, and the test uses the held mouse state. While a press outside a
        // panel is held, its close path repeats each frame.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // The label follows the stored coin count every frame, so the direct updates elsewhere
        // only make the change show within the same frame.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    //------------Home screen actions-------------
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    //--------I want trying current screen again-------
    public void CurrentScreen()
    {
        // Scene names must match scenes in the build list, or LoadScene fails.
        SceneManager.LoadScene("level35");
        btn_audioSource.Play();
    }

    //-----------It will show the unlcok level screen-----------
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen4");
        btn_audioSource.Play();
    }

    //----------Move to next level on button click-----------
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level36");
        btn_audioSource.Play();
    }

    //----------btn click sound call when sluing-----------
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    //----------Erase field text-----------
    //Pop_Up Panel erase text button actions call
    public void EraseTextInputField()
    {
        // The last filled slot is emptied, scanning from 7 back to 1. With every slot empty
        // nothing happens.
        if(input_7.text.ToString().Equals(string.Empty))
        {
         if(input_6.text.ToString().Equals(string.Empty))
            {
            if(input_5.text.ToString().Equals(string.Empty))
                {
                    if(input_4.text.ToString().Equals(string.Empty))
                    {
                        if(input_3.text.ToString().Equals(string.Empty))
                        {
                            if(input_2.text.ToString().Equals(string.Empty))
                             {
                                if(input_1.text.ToString().Equals(string.Empty))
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

    //------password animation open on door click done-------

    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }

    //-------animation for pop up close
    public void PasswordPopUpAnimation_close()
    {
       
        // Any exception from setting the trigger is caught and dropped, so the calling path
        // carries on.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");

        }
        catch (System.Exception e)
        {
            e.Message.ToString();
        }

    }
    //----animate pause panel on close operation----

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
    //-------animation turn off the game object pop up actions------

    public void passwordCloseAnimationCompleted()
    {
        passPopUP_Obj.gameObject.SetActive(false);
    }

    //-------after animation turn off the game object pause panel actions------

    public void pauseCloseAnimationCompleted()
    {
        PausePanelObj.gameObject.SetActive(false);
    }

    //----animate pause panel on open operation----

    public void OpenPausePanelAnimation()
    {
        pausePad_animator.SetTrigger("open_pause");
    }

    //------------Function to hide panel if clicked outside its content area-------------

    void HideIfClickedOutside(GameObject panel)
    {
        // Only the panel's own active flag is tested. The screen point is mapped through
        // Camera.main against the panel's own rectangle.
        if (Input.GetMouseButton(0) && panel.activeSelf &&
            !RectTransformUtility.RectangleContainsScreenPoint(
                panel.GetComponent<RectTransform>(),
                Input.mousePosition,
                Camera.main))
        {
            // The pad and pause panels close through an animation trigger. Their end events,
            // passwordCloseAnimationCompleted and pauseCloseAnimationCompleted, deactivate the
            // objects. The other two panels are switched off at once.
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

    //--------------Hint popup button click--------------
    public void Hintbtn()
    {
        // Hint 1 is charged once. After its flag is saved, this branch no longer touches coins.
        if(DataManger.isThirtyfiveLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isThirtyfiveLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }

        }
        else
        {
            // Costs 40 coins. Below that, the coin panel replaces the hint panel.
            if (DataManger.GetCoins() >= 40)
            {
                hintSlide.gameObject.SetActive(true);
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
                DataManger.saveThirtyfiveLevelHint1State(1);


            }
            else
            {
                adCoinPanelObj.gameObject.SetActive(true);
                hintPanelObj.SetActive(false);
            }
        }
    }

    //---------Hint 2 btn click------------

    public void Hint2btn()
    {
        // Hint 2 costs 60 coins. Its button is hidden after purchase here, and Hintbtn hides it on
        // later visits once the saved flag is set.
        if(DataManger.isThirtyfiveLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if(DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirtyfiveLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);

        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    //-----click on Add_Hint_btn-------
    public void AddHintTextInputField()
    {
        // Each letter costs 40 and goes into the first empty slot, whatever the earlier slots
        // hold. Filling all seven this way costs 7 × 40 = 280. With every slot full no coins are
        // taken. Filling slot 7 triggers the code check.
        if(DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "N";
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
                input_3.text = "T";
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
                input_5.text = "O";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "R";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty))
            {
                input_7.text = "K";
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

    //-------------fields text property setup-----------
    //--------------Here after empty animation play clear the fields (of InputField)-------------
    public void ClearFields()
    {
        // Slot 7 is cleared like the others, which fires its listener with empty text.
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        input_6.text = string.Empty;
        input_7.text = string.Empty;
    }
    //-------------timer sleep on wrong answer-----------
    //----Use Coroutine as timer-------
    IEnumerator ActivationRoutine()
    {
        // A zero wait still yields, so the panel appears at least one frame after the callback.
        yield return new WaitForSeconds(0f);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();


    }

    //--------Method used in background music settings-------
    public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
        // "Muted" defaults to 0, which shows the music-on icon. The key is read after ToggleSound,
        // so the icon follows whatever value is stored at that point.
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }
        else
        {
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;
        }
    }

    //-------Timer Method----------------
    IEnumerator ActivationRoutines()
    {
        // The timings chain together. One second after the last letter the door opens, two seconds
        // later the clear panel shows, and one more second later progress is saved. Leaving the
        // scene within those four seconds stops the coroutine before the save.
        yield return new WaitForSeconds(1f);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();
        yield return new WaitForSeconds(2f);
        levelClearObj.SetActive(true);

        //--------------Save current level-------------
        yield return new WaitForSeconds(1f);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);
        // Level 36 is recorded on every clear, not only the first.
        DataManger.SaveCurrentLevel(36);

        // The 5-coin reward is paid only while the clear flag is unset. The flag is written after
        // the payment, so replays pay nothing. Example: 120 coins become 125 on the first clear
        // and stay 125 after.
        if (DataManger.isThirtyfiveLevelClear())
        {
        }

        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }

        DataManger.saveThirtyfiveLevelClear();
        
    }
}
