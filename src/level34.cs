/*
 * A Unity level controller for a five-slot password puzzle. Keypad buttons write their label text
 * into the first empty input field. When the fifth field becomes non-empty, the five texts are
 * joined and compared with the answer. A match runs a timed coroutine that opens the door, shows
 * the level-clear UI, saves progress and pays a one-time coin reward. A mismatch flashes a
 * wrong-answer panel, vibrates the device and clears the fields. Coins stored through DataManger
 * pay for hints, letter reveals and a bomb that hides keypad buttons, and the ad-coin panel opens
 * when the balance is short.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class level34 : MonoBehaviour
{
    /// <summary>
    /// Found by type in Start rather than assigned in the inspector, and used only by
    /// muteBackgroundMusic.
    /// </summary>
    private Dont_kil_background_music background_Music;
    int sceneIndex;
    /// <summary>
    /// Slots fill from input_1 to input_5, and their concatenation is the guess that
    /// ValueChangeCheck compares.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4, input_5;
    public Button btn1,btn2,btn3,btn4,btn5,btn6,btn7,btn8,btn9,btn0;
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text, coin_text;
    /// <summary>
    /// Holds the label of the last pressed keypad button just long enough to pass it to
    /// CheckEmptyField.
    /// </summary>
    string inputValue;
    public GameObject passPopUP_Obj, levelClearObj, PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj;
    public Animator animator, passwordPad_animator, pausePad_animator;
    public AudioClip btn_click_audioClip, door_audio_clip, level_clear_audioClip, wrong_answer_audioClip;
    public AudioSource btn_audioSource, door_audio_source, level_clear_audioSource, wrong_answer_audioSource;
    public Button musicToggleButton;
    public Sprite music_on_sprite;
    public Sprite music_off_sprite;
   public  GameObject hintSlide,hint2Slide;
   public Animator slidePanel_animator,slidehint2_animator;
   public Button hint_btn1,hint2_btn;
 public Image d_active_img;
 public GameObject active_play_panel;
 public GameObject bomb_deactivate;
    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        // Sets the music button sprite from the saved "Muted" preference before the player can
        // toggle it.
        updateIcon();

         // Clips are bound once here so that every later Play() call needs no clip argument.
         btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only the fifth slot is watched, because both filling paths write slots in order, so a
        // non-empty fifth slot means the guess is complete. Emptying it also fires this listener,
        // and ValueChangeCheck ignores that case.
        input_5.onValueChanged.AddListener(a =>
        {
            ValueChangeCheck();
        });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
         
        coin_text.text = DataManger.GetCoins().ToString();
       
    }
   public void BombPressed()
   {
 // Each purchase costs 40 coins. The first purchase hides btn4 and btn6. Once those are hidden,
 // the next purchase hides btn2 and btn9 and shows bomb_deactivate. For example, 100 coins drop to
 // 60 and then 20, and a third press opens the ad panel because both pairs are already hidden.
 if(btn4.IsActive()==true && btn6.IsActive()==true && DataManger.GetCoins()>=40)
                                    {
                                        btn4.gameObject.SetActive(false);
                                        btn6.gameObject.SetActive(false);
                                         DataManger.SaveCoins(DataManger.GetCoins() - 40);
                                        coin_text.text = DataManger.GetCoins().ToString();
                                    }
                                    else if(btn2.IsActive()==true && btn9.IsActive()==true && DataManger.GetCoins()>=40)
                                    {
                                        btn2.gameObject.SetActive(false);
                                        btn9.gameObject.SetActive(false);
                                          DataManger.SaveCoins(DataManger.GetCoins() - 40);
                                        coin_text.text = DataManger.GetCoins().ToString();
                                        bomb_deactivate.SetActive(true);
                                    }
                                else
                                {
                                    // Reached when coins are below 40 or both pairs are gone, and
                                    // the ad-coin panel replaces the password popup.
                                    adCoinPanelObj.SetActive(true);
                                    passPopUP_Obj.SetActive(false);
                                }
   }
    #region Emojis Input Field
    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    public void ButtonOneClick()
    {
        // The label text, not a fixed value, is what goes into the slot, so relabelling a button
        // changes what it types.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    /// <summary>
    /// Shows the level-clear panel with its sound. ActivationRoutines also activates levelClearObj
    /// on its own timer.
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
    /// Writes into the first empty slot only. If all five are full, the input is dropped. For
    /// example, with slots "S","T","","","" the value goes into input_3.
    /// </summary>
    public void CheckEmptyField(string check_field)
    {
        if(input_1.text.ToString().Equals(string.Empty))
        {
            input_1.text = check_field;
        }
        else if(input_2.text.ToString().Equals(string.Empty))
        {
            input_2.text = check_field;
        }
        else if(input_3.text.ToString().Equals(string.Empty))
        {
            input_3.text = check_field;
        } 
        else if(input_4.text.ToString().Equals(string.Empty))
        {
            input_4.text = check_field;
        }
        else if(input_5.text.ToString().Equals(string.Empty))
        {
            input_5.text = check_field;
        }
    }

    public void ValueChangeCheck()
    {
        // An empty fifth slot happens after erasing or clearing, since the listener fires then
        // too, and nothing is checked.
        if(input_5.text.ToString().Equals(string.Empty))
        {

        }
        else
        {
            string text1 = input_1.text.ToString();
            string text2 = input_2.text.ToString();
            string text3 = input_3.text.ToString();
            string text4 = input_4.text.ToString();
            string text5 = input_5.text.ToString();
            // The comparison is exact and case-sensitive. For example, S, T, A, R, T gives "START"
            // and passes. Labels longer than one character are concatenated as they are.
            string password = text1 + text2 + text3 + text4 + text5;
            
            if(password == "START")
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // The wrong-answer coroutine later clears the fields, and emptying input_5
                // re-fires the listener harmlessly.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
    }
    #endregion
 void Update()
    {
// Escape always leaves for the Home scene, whatever panel is open.
if(Input.GetKeyDown(KeyCode.Escape))
        {
           SceneManager.LoadScene("Home");  
        }
// Each check runs every frame, and only acts while the left mouse button is held.
HideIfClickedOutside(passPopUP_Obj);
HideIfClickedOutside(PausePanelObj);
HideIfClickedOutside(hintPanelObj);
HideIfClickedOutside(adCoinPanelObj); 
       // The coin label is rewritten every frame, so the label updates elsewhere only matter until
       // the next frame.
       coin_text.text = DataManger.GetCoins().ToString();
    }

    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    /// <summary>
    /// Reloads this level's scene by name, which resets all slots and panels.
    /// </summary>
    public void CurrentScreen()
    {
        SceneManager.LoadScene("level34");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen4");
        btn_audioSource.Play();
    }
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level35");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }
    
    /// <summary>
    /// Works as a backspace. It scans from input_5 down to input_1 and empties the last non-empty
    /// slot. For example, "S","T","A","","" becomes "S","T","","","". If all slots are empty,
    /// nothing happens.
    /// </summary>
    public void EraseTextInputField()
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

    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }
    public void PasswordPopUpAnimation_close()
    {
     // Any exception from setting the trigger is caught and discarded, so a close attempt made
     // from Update cannot stop the frame's remaining checks.
     try
        { passwordPad_animator.SetTrigger("close_popup"); }
     catch(System.Exception e)
     {
         e.Message.ToString();
     }
    }
    public void PausePopUpAnimation_close()
    {
        try
        { pausePad_animator.SetTrigger("close_pause"); }
     catch(System.Exception e)
     {
         e.Message.ToString();
     }

    }
     /// <summary>
     /// The popup is actually deactivated here, after its close animation, and not when the close
     /// trigger is set.
     /// </summary>
     public void passwordCloseAnimationCompleted()
    {
        passPopUP_Obj.gameObject.SetActive(false);
    }
    public void pauseCloseAnimationCompleted()
    {
        PausePanelObj.gameObject.SetActive(false);
    }
    public void OpenPausePanelAnimation() { pausePad_animator.SetTrigger("open_pause"); }
  
    /// <summary>
    /// Acts when the left button is held, the panel is active, and the pointer lies outside the
    /// panel's RectTransform as seen by Camera.main. The password and pause panels animate closed,
    /// while the hint and ad panels deactivate at once. Because this runs every held frame, a close
    /// trigger can be set repeatedly until the panel goes inactive.
    /// </summary>
    void HideIfClickedOutside(GameObject panel)
    {
        if (Input.GetMouseButton(0) && panel.activeSelf &&
            !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
           if(panel.Equals(passPopUP_Obj))
           {
            PasswordPopUpAnimation_close();
           }
           else if(panel.Equals(PausePanelObj))
           {
            PausePopUpAnimation_close();
           }
           else if(panel.Equals(hintPanelObj))
           {
               panel.SetActive(false);
           }
           else if(panel.Equals(adCoinPanelObj))
           {
               panel.SetActive(false);
           }
        }
    }
     public void Hintbtn()
    {
      
    // The first hint is remembered through DataManger, so once bought it reopens for free. Its
    // slide also shows the second slide when that hint is owned.
    if(DataManger.isThirtyfourLevelHint1Acquire())
    {
        hintSlide.gameObject.SetActive(true);
            if(DataManger.isThirtyfourLevelHint2Acquire())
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
         // Buying the first hint costs 40 coins and saves its state, so 50 coins leave 10. The
         // second hint is not checked on this path.
         if(DataManger.GetCoins()>=40)
                    {
                        hintSlide.gameObject.SetActive(true);
                
                        DataManger.SaveCoins(DataManger.GetCoins() - 40);
                        coin_text.text = DataManger.GetCoins().ToString();
                    
                   DataManger.saveThirtyfourLevelHint1State(1);
                    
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
     // A second hint already bought opens its slide again for nothing. hint2_btn is hidden after
     // purchase.
     if(DataManger.isThirtyfourLevelHint2Acquire())
     {
         slidehint2_animator.SetTrigger("openSlide");
         hint2_btn.gameObject.SetActive(false);
     }
     else if(DataManger.GetCoins()>=60)
                    {
                        slidehint2_animator.SetTrigger("openSlide");
                
                        DataManger.SaveCoins(DataManger.GetCoins() - 60);
                        coin_text.text = DataManger.GetCoins().ToString();
                    
                   DataManger.saveThirtyfourLevelHint2State(1);
                        hint2_btn.gameObject.SetActive(false);
                    
                    }
                    else 
                    {
                        adCoinPanelObj.gameObject.SetActive(true);
                        hintPanelObj.SetActive(false);
                    }  
    }
    
    /// <summary>
    /// Puts the answer letter for the first empty slot into that slot for 40 coins. The letter
    /// depends only on the slot position, not on what the earlier slots hold. Filling input_5 this
    /// way triggers the password check too.
    /// </summary>
    public void AddHintTextInputField()
    {
        if(DataManger.GetCoins()>=40)
                    { 
        // If all five slots are full, none of these branches runs and no coins are taken, even
        // with 40 or more available.
        if(input_1.text.ToString().Equals(string.Empty))
        {
            input_1.text = "S";
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if(input_2.text.ToString().Equals(string.Empty))
        {
            input_2.text = "T";
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if(input_3.text.ToString().Equals(string.Empty))
        {
            input_3.text = "A";
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        } 
        else if(input_4.text.ToString().Equals(string.Empty))
        {
            input_4.text = "R";
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if(input_5.text.ToString().Equals(string.Empty))
        {
            input_5.text = "T";
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        }
                                else
                                {
                                    // Reached only when coins are below 40, whether or not any
                                    // slot is empty.
                                    adCoinPanelObj.gameObject.SetActive(true);
                                    passPopUP_Obj.gameObject.SetActive(false);
                                }
    }
    
    /// <summary>
    /// Emptying input_5 here fires its listener with empty text, which does nothing.
    /// </summary>
    public void ClearFields()
    {
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        
    }
    /// <summary>
    /// Keeps the wrong-answer panel visible for one second, then hides it and empties all five
    /// slots for a new attempt.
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
    /// Runs on a four-second timeline. After one second it hides the popup and starts the door
    /// animation and sound. After three seconds it shows level clear, and after four it swaps the
    /// play panels and saves progress.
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
        d_active_img.enabled=false;
        active_play_panel.SetActive(true);
        // Progress is saved as level 35 on every clear, including replays.
        DataManger.SaveCurrentLevel(35);
        // The clear flag is read before it is saved below, so the 5-coin reward is paid only on
        // the first clear.
        if(DataManger.isThirtyfourLevelClear())
        {
          
        }
        else
        {
             DataManger.SaveCoins(DataManger.GetCoins() + 5);
                coin_text.text = DataManger.GetCoins().ToString();
        }
           DataManger.saveThirtyfourLevelClear();
    }

     /// <summary>
     /// Toggles the sound first, then refreshes the icon from the preference the toggle is expected
     /// to update.
     /// </summary>
     public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon() {
        
      
        // A "Muted" value of 0, or no saved value, shows the on sprite. Any other value shows the
        // off sprite.
        if(PlayerPrefs.GetInt("Muted",0)== 0)
        {
        musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }
        else
        {
          musicToggleButton.GetComponent<Image>().sprite =  music_off_sprite;
        }
    }
}
