/*
 * Runs one password-pad puzzle scene. Ten digit buttons write their label text into six input
 * fields in order. Once the sixth field gets a value, the six are joined and compared against a
 * fixed word: a match plays the door-opening sequence, records progress and may award coins, while
 * a mismatch flashes a wrong-answer panel and clears the fields. Coins read and saved through
 * DataManger pay for hiding keypad buttons, buying two hint slides and revealing answer letters,
 * and the ad-coin panel appears when a purchase can't be afforded. Update handles the back key,
 * closes popups on a press outside them and refreshes the coin label every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using System;
public class level48 : MonoBehaviour
{
    /// <summary>
    /// Found in Start with FindObjectOfType, so it holds whichever instance is already in the
    /// loaded scene; muteBackgroundMusic calls into it.
    /// </summary>
    private Dont_kil_background_music background_Music;
    private int sceneIndex;
    /// <summary>
    /// FormerlySerializedAs keeps inspector references that were saved under the old field name
    /// when the scene or prefab loads.
    /// </summary>
    [FormerlySerializedAs("inputfiled_1")] public InputField input_1;
    [FormerlySerializedAs("inputfiled_2")] public InputField input_2;
    [FormerlySerializedAs("inputfiled_3")] public InputField input_3;
    [FormerlySerializedAs("inputfiled_4")] public InputField input_4;
    [FormerlySerializedAs("inputfiled_5")] public InputField input_5;
    [FormerlySerializedAs("inputfiled_6")] public InputField input_6;

    /// <summary>
    /// btn2, btn5, btn8 and btn0 are also hidden in pairs by BombPressed; the rest are only
    /// pressed.
    /// </summary>
    public Button btn1,btn2,btn3,btn4,btn5,btn6,btn7,btn8,btn9,btn0;
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text,btn7_text, btn8_text, btn9_text, btn0_text;
    public Text coin_text;
    /// <summary>
    /// Holds the label of the last digit button pressed, and is only passed straight on to
    /// CheckEmptyField.
    /// </summary>
    private string inputValue;
    public GameObject passPopUP_Obj;
    public GameObject levelClearObj;
    public GameObject PausePanelObj;
    public GameObject hintPanelObj,adCoinPanelObj,wrongAnswerPanelObj;
    public Animator animator,passwordPad_animator,pausePad_animator;
    public AudioClip btn_click_audioClip;
    public AudioSource btn_audioSource;
    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;
    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;
    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;
    
    public Button musicToggleButton;
    public Sprite  music_on_sprite,music_off_sprite;
     public GameObject hintSlide, hint2Slide;
    public Animator slidePanel_animator, slidehint2_animator;

    public Button hint_btn1, hint2_btn;
    public Image d_active_img;

    public GameObject  active_play_panel,bomb_deactivate;
    // Start is called before the first frame update
    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        // Sets the music button sprite at load so it matches the stored mute state before any
        // toggle.
        updateIcon();

        btn_audioSource.clip=btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;
        // Only the sixth field is watched, because CheckEmptyField and AddHintTextInputField fill
        // fields first to last, so a value in input_6 means all six are set; clearing it to an
        // empty string also fires this, which ValueChangeCheck ignores.
        input_6.onValueChanged.AddListener(a =>
        {
            ValueChangeCheck();
        });

        //Getting the current scene index
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();
    }

    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }
    public void BombPressed()
    {
        // Each press buys one pair for 40 coins: first 2 and 5, then, once those are hidden, 8 and
        // 0, which also shows bomb_deactivate. With 100 coins, two presses leave 20, and a third
        // press falls to the ad-coin panel because both pairs are gone; with 30 coins the first
        // press already opens it.
        if (btn2.IsActive() && btn5.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn2.gameObject.SetActive(false);
            btn5.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn8.IsActive() && btn0.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn8.gameObject.SetActive(false);
            btn0.gameObject.SetActive(false);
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
        // All ten digit handlers follow this pattern: copy the button's label, place it in the
        // first empty field, then play the click sound.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    /// <summary>
    /// Shows the level-clear panel and plays the clear sound, the same panel ActivationRoutines
    /// also turns on after its delays.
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
    public void CheckEmptyField(string check_field)
    {
        // Fills the first empty field from 1 to 6. With fields "1", "2" and empty, the value lands
        // in input_3; when all six are full the press changes nothing.
        if (input_1.text.ToString().Equals(""))
        {
            input_1.text = check_field;
        }
        else if (input_2.text.ToString().Equals(""))
        {
            input_2.text = check_field;
        }
        else if (input_3.text.ToString().Equals(""))
        {
            input_3.text = check_field;
        }
        else if (input_4.text.ToString().Equals(""))
        {
            input_4.text = check_field;
        }
        else if (input_5.text.ToString().Equals(""))
        {
            input_5.text = check_field;
        }
        else if (input_6.text.ToString().Equals(""))
        {
            // Assigning input_6 raises onValueChanged, so the password check runs right away,
            // inside this call.
            input_6.text = check_field;
        }
    }

    public void ValueChangeCheck()
    {
        // Does nothing while input_6 is empty, which covers the listener firing when fields are
        // cleared.
        if (input_6.text.ToString().Equals(""))
        {
        }
        else
        {
            string first_i1_value = input_1.text.ToString();
            string second_i2_value = input_2.text.ToString();
            string third_i3_value = input_3.text.ToString();
            string fourth_i4_value = input_4.text.ToString();
            string fifth_i5_value = input_5.text.ToString();
            string sixth_i6_value = input_6.text.ToString();
            // The joined string must equal the word exactly, case included; a field holding more
            // than one character shifts the result and fails.
            string password = first_i1_value + second_i2_value + third_i3_value + fourth_i4_value + fifth_i5_value + sixth_i6_value;
            if(password== "ESCAPE")
            {
            // ActivationRoutines (plural) is the success sequence; ActivationRoutine below is the
            // wrong-answer one.
            StartCoroutine(ActivationRoutines());
            }
            else
            {
                StartCoroutine(ActivationRoutine());
                // The sound and vibration start at once, while the panel shows from the coroutine
                // on a later frame.
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Check if the player has pressed the back button (Android or KEycode as Escape)
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Load the main screen
            SceneManager.LoadScene("Home");
        }
        // GetMouseButton reports a held button, so these checks act on every frame the press stays
        // outside an open panel.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        coin_text.text = DataManger.GetCoins().ToString();
        

    }
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    public void CurrentScreen()
    {
        // Reloads this level by scene name, which resets every field and panel to its scene state.
        SceneManager.LoadScene("level48");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen6");
        btn_audioSource.Play();
    }
    public void MoveToNextLevel()
    {
        
            // The next level is loaded by a fixed name, matching the 49 that ActivationRoutines
            // saves as the current level.
            SceneManager.LoadScene("level49");
        
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }
    public void EraseTextInputField()
    {
        // Clears the last filled field, searching from input_6 down to input_1. With three fields
        // filled, input_3 is cleared; with none filled, nothing changes.
        if (input_6.text.ToString().Equals(""))
        {
            if (input_5.text.ToString().Equals(""))
            {
                if (input_4.text.ToString().Equals(""))
                {
                    if (input_3.text.ToString().Equals(""))
                    {
                        if (input_2.text.ToString().Equals(""))
                        {
                           
                                if (input_1.text.ToString().Equals(""))
                                {
                                }
                                else
                                {
                                    input_1.text = "";
                                }
                            
                        }
                        else
                        {
                            input_2.text = "";
                        }
                    }
                    else
                    {
                        input_3.text = "";
                    }
                }
                else
                {
                    input_4.text = "";
                }
            }
            else
            {
                input_5.text = "";
            }
        }
        else
        {
            // Clearing input_6 fires its listener with an empty value, so no password check
            // happens.
            input_6.text = "";
        }

    }
    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }

    public void PasswordPopUpAnimation_close()
    {
        // Any exception from SetTrigger is caught and discarded, so HideIfClickedOutside carries
        // on without it.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }
        catch (Exception ex)
        {
            ex.Message.ToString();
        }
    }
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
        // The close trigger only animates the pad; the panel stays active, and
        // HideIfClickedOutside keeps matching it, until this deactivates it.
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
    
    void HideIfClickedOutside(GameObject panel)
    {
        // The press position is tested against the panel's RectTransform using Camera.main; the
        // check needs the panel to be active itself, not just visible.
        if (Input.GetMouseButton(0) && panel.activeSelf &&
            !RectTransformUtility.RectangleContainsScreenPoint(
                panel.GetComponent<RectTransform>(),
                Input.mousePosition,
                Camera.main))
        {
            // The password and pause panels close through their animator triggers, while the hint
            // and ad-coin panels are turned off at once.
            if (panel.Equals(passPopUP_Obj))
            {
                PasswordPopUpAnimation_close();
                
            }
            else if (panel.Equals(PausePanelObj))
            {
                PausePopUpAnimation_close();
            }
            else if(panel.Equals(hintPanelObj))
            {
                panel.SetActive(false);
            }else if(panel.Equals(adCoinPanelObj))
            {
                panel.SetActive(false);
            }
        }
    }
    public void Hintbtn()
    {

        // Hint 1 is paid for once and stays owned through the saved flag. On later presses the
        // slide shows for free, and if hint 2 is also owned its slide opens and its buy button
        // hides.
        if(DataManger.isFourtyeightLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);

            if(DataManger.isFourtyeightLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
                

            }
            else
            {
                
            }
        }
       
       
        else
        {
            // With 50 coins and no hint yet, 40 are spent, leaving 10, and the flag is saved so
            // later presses take the free branch.
            if (DataManger.GetCoins() >= 40)
            {
                hintSlide.gameObject.SetActive(true);
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
                DataManger.saveFourtyeightLevelHint1State(1);
                
            }
            else
            {
               
                
                    adCoinPanelObj.gameObject.SetActive(true);
                    hintPanelObj.SetActive(false);
                
            }
        }

    }

    public void Hint2btn()
    {
       
         // Hint 2 costs 60 coins and is saved the same way; in both paid and owned cases the slide
         // opens through its animator and the buy button hides.
         if (DataManger.isFourtyeightLevelHint2Acquire())
         {
             slidehint2_animator.SetTrigger("openSlide");
             hint2_btn.gameObject.SetActive(false);
         }
         else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveFourtyeightLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
            

        }
        else
        {
            
                adCoinPanelObj.gameObject.SetActive(true);
                hintPanelObj.SetActive(false);
          
        }
    }
    public void AddHintTextInputField()
    {
        // Reveals the answer letter for the first empty field at 40 coins per letter. When all six
        // fields are already full nothing is charged, and filling input_6 runs the password check
        // through its listener.
        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(""))
            {
                input_1.text = "E";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }
            else if (input_2.text.ToString().Equals(""))
            {
                input_2.text = "S";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(""))
            {
                input_3.text = "C";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(""))
            {
                input_4.text = "A";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(""))
            {
                input_5.text = "P";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(""))
            {
                input_6.text = "E";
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
        // Each assignment to input_6 fires its listener with an empty value, which
        // ValueChangeCheck ignores.
        input_1.text = "";
        input_2.text = "";
        input_3.text = "";
        input_4.text = "";
        input_5.text = "";
        input_6.text = "";
    }
    IEnumerator ActivationRoutine()
    {
        // A zero wait still yields once, so the panel appears on a later frame, stays for one
        // second, then the fields reset.
        yield return new WaitForSeconds(0.0f);
        wrongAnswerPanelObj.SetActive(true);
        
        yield return new WaitForSeconds(1.0f);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();
    }
    IEnumerator ActivationRoutines()
    {
        // Success timeline: after 1 s the pad closes and the door animation and sound start, after
        // 2 more the level-clear panel shows, and after 1 more the play panel is enabled and level
        // 49 is saved.
        yield return new WaitForSeconds(1.0f);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();
        yield return new WaitForSeconds(2.0f);
        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);
        DataManger.SaveCurrentLevel(49);
        // The 5-coin reward only runs when the clear flag isn't set yet; the flag is saved just
        // after, so replaying the level pays nothing more.
        if (DataManger.isFourtyeightLevelClear())
        {

        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveFourtyeightLevelClear();
    }

    public void muteBackgroundMusic()
    {
        
        // updateIcon runs after the toggle so the sprite is read from whatever state the toggle
        // leaves.
        background_Music.ToggleSound();
        updateIcon();
        
    }
    public void updateIcon()
    {
        // A missing Muted key counts as 0 and shows the music-on sprite; any other value shows the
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
}
