/*
 * Runs a four-digit code puzzle. The digit keys fill four input fields in order, and when the
 * fourth field fills, the joined digits are read as a number and compared with the code. A correct
 * code opens the door on a timed coroutine, unlocks level 5 and pays a first-clear reward. A wrong
 * code flashes a panel and clears the fields. Coins for removing keys, hints and revealed digits
 * go through DataManger, and Update redraws the coin label every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
public class level4: MonoBehaviour
{
    /// <summary>
    /// Set in Start and used by muteBackgroundMusic; stays null when the scene has no such object.
    /// </summary>
    private Dont_kil_background_music background_Music;
    int sceneIndex;
    /// <summary>
    /// The four code slots. Key presses and bought digits fill them from input_1 onward, and
    /// erasing works back from input_4.
    /// </summary>
    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    /// <summary>
    /// Of these keys, BombPressed reads only btn0, btn4, btn5 and btn8.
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
    /// The click handlers send each key's label text, so the digit a key enters is whatever its
    /// label shows.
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
    string inputValue;
    

    public GameObject passPopUP_Obj;
    public GameObject levelClearObj;
    public GameObject PausePanelObj;
    public GameObject hintPanelObj;
    public GameObject adCoinPanelObj;
    public GameObject wrongAnswerPanelObj;

    /// <summary>
    /// Gets the open trigger once the correct code's one-second wait has passed.
    /// </summary>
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
    //----------GameObjects For Hints----------//
    public GameObject hintSlide;
    public GameObject hint2Slide;
    public Animator slidePanel_animator;
    public Animator slidehint2_animator;
    public Button hint_btn1;
    public Button hint2_btn;

    public Image d_active_img;
    public GameObject active_play_panel;

    /// <summary>
    /// Turned on when BombPressed removes the second pair of keys.
    /// </summary>
    public GameObject bomb_deactivate;
    public Button bomb_Btn;
    
    

    // Start is called before the first frame update
    void Start()
    {
       
        // Assigning each clip to its own source here lets every later Play call sound the right
        // clip.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;
        // Only the fourth field is watched. The text passed in is ignored, because
        // ValueChangeCheck reads all four fields itself.
        input_4.onValueChanged.AddListener((string a) =>
        {
            this.ValueChangeCheck();
        });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();

    }
    //------------- On Bomb Pressed ------------
    public void BombPressed()
    {
        // Each press spends 40 coins and hides one pair of keys: first 8 and 0, then 4 and 5.
        // After both pairs are gone, or when coins are under 40, the coin panel opens.
        if (btn8.IsActive() && btn0.IsActive() && DataManger.GetCoins() >= 40)
        {
            
            btn8.gameObject.SetActive(false);
            btn0.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn4.IsActive() && btn5.IsActive() && DataManger.GetCoins() >= 40)
        {

            btn4.gameObject.SetActive(false);
            btn5.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            bomb_deactivate.SetActive(true); 
        }

        else
        {
            // Reached when coins are under 40 or both key pairs are already hidden; the password
            // pad is closed along with it.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }
    //-------------On Button Clicked--------------
    public void ButtonOneClick()
    {
        // Every digit handler does the same: it sends its label to CheckEmptyField, then plays the
        // click, even when no slot was free.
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

   
    //-------------Checking Empty InputField --------------
    public void CheckEmptyField(string check_field)
    {
        // Fills the lowest empty field and ignores the key once all four are full. Assigning
        // input_4.text fires its listener, so the code check runs inside this call.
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

    //--------------Update Input Field Value -------------------
    public void ValueChangeCheck()
    {
        // An empty fourth field means the code is incomplete. This is also why the events from
        // clearing or erasing input_4 start no check.
        if (input_4.text.ToString().Equals(string.Empty))
        {
            return;
        }
        else
        {
            string field_1 = input_1.text.ToString();
            string field_2 = input_2.text.ToString();
            string field_3 = input_3.text.ToString();
            string field_4 = input_4.text.ToString();
            // The fields are joined as text and then parsed. Keys 3, 9, 7, 6 give "3976", which
            // parses to 3976 and matches.
            string password = field_1 + field_2 + field_3 + field_4 ;
            if (int.Parse(password) == 3976)
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // A wrong code starts the clearing coroutine and plays the error sound and
                // vibration at once.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
       
    }

    // Update is called once per frame
    void Update()
    {
        // Pressing Escape leaves for the Home scene straight away.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }
        // Each of these panels closes when it is open and the held left button is outside its
        // rectangle.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // Redrawing the coins every frame keeps the label in step with the stored value.
        coin_text.text = DataManger.GetCoins().ToString();
    }
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    public void CurrentScreen()
    {
        // Reloads this level by scene name to restart it.
        SceneManager.LoadScene("Level4");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levels");
        btn_audioSource.Play();
    }
    public void MoveToLevel5()
    {
        SceneManager.LoadScene("level5");
        btn_audioSource.Play();
    }
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }
    public void EraseTextInputField()
    {
        // Clears the highest filled field, like backspace. With 3 and 9 entered, it clears
        // input_2. When all four fields are empty, it returns without change.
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
    // ------------------- Password PopUp Panel Animation -------------
    public void PasswordPopUpAnimation()
    {
       
          passwordPad_animator.SetTrigger("open_popup");
        
    }
    public void PasswordPopUpAnimation_close()
    {
        // A thrown exception is caught and ignored here, so the caller goes on.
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
        // The close trigger only starts the animation. Turning the panel off is left to this
        // method, so the panel is seen while it closes.
        passPopUP_Obj.gameObject.SetActive(false);
    }
    public void pauseCloseAnimationCompleted()
    {
        PausePanelObj.gameObject.SetActive(false);
    }

    //---------------------- Pause PopUp Panel Animation -----------
    public void OpenPausePanelAnimation()
    {
        pausePad_animator.SetTrigger("open_pause");
    }
    //------------------- Deactivate PopUp Panels When Clicked Outside Panel-----------
    void HideIfClickedOutside(GameObject panel)
    {
        // A held button satisfies GetMouseButton on every frame, so an outside hold keeps calling
        // the matching close step.
        if (Input.GetMouseButton(0) && panel.activeSelf &&
            !RectTransformUtility.RectangleContainsScreenPoint(
                panel.GetComponent<RectTransform>(),
                Input.mousePosition,
                Camera.main))
        {
            // The animated pads close through their triggers. The other two panels are hidden
            // directly.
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
   
    
    //--------------------- Password PopUp Panel Hint Button Function -------------
    public void Hintbtn()
    {
         // An owned hint 1 is never charged again. The press only shows the slides that have been
         // bought.
         if (DataManger.isFourLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isFourLevelHint2Acquire())
            {
                
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }

        }
        else if (DataManger.GetCoins() >= 40)
        {
            // A first purchase takes 40 coins, so 50 leaves 10. The saved flag makes every later
            // press free.
            hintSlide.gameObject.SetActive(true);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveFourLevelHint1State(1);
            
        }
        else
        {
            // Opens the coin panel and closes the hint panel when hint 1 is not owned and coins
            // are under 40.
            adCoinPanelObj.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }
    //--------------------- Password PopUp Panel Hint2 Button Function -------------
    public void Hint2btn()
    {
         // Once hint 2 is owned, the slide opens for free. Otherwise it costs 60 coins, for
         // example 70 leaves 10, and the flag is saved. In both cases the button is hidden.
         if (DataManger.isFourLevelHint2Acquire())
         {
             slidehint2_animator.SetTrigger("openSlide");
             hint2_btn.gameObject.SetActive(false);
         }
         else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveFourLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }
    
    //--------------------- Password PopUp Panel AddAnswer Button Function -------------

    public void AddHintTextInputField()
    {
        // Each reveal costs 40 coins and writes the correct digit into the first empty slot.
        // Digits already typed are kept, so a wrong one still fails the final check. When all four
        // slots are full, no digit is written and no coins are taken.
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
                input_2.text = "9";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "7";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                // Writing the last digit fires input_4's listener, so the code is checked before
                // the coins are deducted.
                input_4.text = "6";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }
        }
        else
        {
            // Under 40 coins, the coin panel replaces the password pad.
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }
    }
    public void ClearFields()
    {
        // Clearing input_4 raises its listener, which returns at once because the field is now
        // empty.
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;

    }
    IEnumerator ActivationRoutine()
    {

        // The zero wait still lets a frame pass. The panel then shows for one second before every
        // field is emptied.
        yield return new WaitForSeconds(0f);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        wrongAnswerPanelObj.SetActive(false);

        ClearFields();

    }
    IEnumerator ActivationRoutines()
    {

        // The steps follow one another: at 1 s the pad hides and the door opens, at 3 s the clear
        // panel shows, and at 4 s the play panel appears and progress is saved.
        yield return new WaitForSeconds(1f);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();
        yield return new WaitForSeconds(2f);
        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);
        // Saves level 5 as the current level on every win.
        DataManger.SaveCurrentLevel(5);
        // The 10-coin bonus is added only while the clear flag is unset, and the flag is saved
        // just after. So 100 coins become 110 on the first clear and stay 110 on replays.
        if (DataManger.isFourLevelClear())
        {

        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveFourLevelClear();
    }

    //Background_Music Controller
    public void muteBackgroundMusic()
    {
        // After the toggle, the icon is read again from the Muted preference.
        background_Music.ToggleSound();
        updateIcon();
    }

    //UpdateToggleButtonState
    public void updateIcon()
    {
        // A missing Muted value or 0 selects the on sprite; any other value selects the off
        // sprite.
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
