/*
 * Runs a four-digit keypad puzzle scene in Unity. Each keypad button copies its label into the
 * first empty of four input fields. When input_4 gets a value, ValueChangeCheck joins the four
 * fields, parses them as an int and compares the result with 4501. A match starts a door-opening,
 * reward and save sequence; a mismatch briefly shows a wrong-answer panel and then clears the
 * fields. Bomb, hint and digit-reveal features read and write the coin balance through DataManger
 * and open the ad-coin panel when coins run short. Update handles Escape, closes panels tapped
 * outside their bounds and redraws the coin count every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class level2 : MonoBehaviour
{

    /// <summary>
    /// Found by type in Start; muteBackgroundMusic calls ToggleSound on it.
    /// </summary>
    private Dont_kil_background_music background_Music;
    private int sceneIndex;

    /// <summary>
    /// The four fields hold the code in order, left to right. CheckEmptyField fills them from
    /// input_1 forward, and EraseTextInputField empties them from input_4 backward.
    /// </summary>
    public InputField input_1 ;
    public InputField input_2 ;
    public InputField input_3 ;

    /// <summary>
    /// Only this field has a value-change listener, so the code is checked when the last digit
    /// lands.
    /// </summary>
    public InputField input_4 ;
 

    /// <summary>
    /// Digit buttons. BombPressed also hides btn2, btn6, btn3 and btn9 in pairs.
    /// </summary>
    public Button btn1 ;
    public Button btn2 ;
    public Button btn3 ;
    public Button btn4 ;
    public Button btn5 ;
    public Button btn6 ;
    public Button btn7 ;
    public Button btn8;
    public Button btn9 ;
    public Button btn0 ;
    
    /// <summary>
    /// A click handler writes its label's text, not a digit tied to the button's name, so these
    /// labels decide what each key enters.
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
    private string inputValue ;

    /// <summary>
    /// Closed either by deactivating it directly or by a close trigger on passwordPad_animator
    /// followed by passwordCloseAnimationCompleted.
    /// </summary>
    public GameObject passPopUP_Obj;

    public GameObject levelClearObj;

    public GameObject PausePanelObj;
    public GameObject hintPanelObj;
    public GameObject adCoinPanelObj;
    public GameObject hintObj;
    /// <summary>
    /// Shown for one second by ActivationRoutine.
    /// </summary>
    public GameObject wrongAnswerPanelObj;

    public GameObject hintSlide;
    public GameObject hint2Slide;

    


    public Animator slidePanel_animator;
    public Animator slidehint2_animator;



    public Button hint_btn1;
    public Button hint2_btn;
   
    public Animator animator;
    public Animator passwordPad_animator;
    public Animator pausePad_animator;



    public AudioClip btn_click_audioClip ;
    public AudioSource btn_audioSource;

    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;

    
    public AudioClip level_clear_audioClip ;
    public AudioSource level_clear_audioSource;

    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;


    // image toggle button for background music
    public Button musicToggleButton;

    // Sprites for toggle button active and non-active
    public Sprite music_on_sprite;
    public Sprite music_off_sprite;



    public Image d_active_img;
    public GameObject active_play_panel;



    /// <summary>
    /// Activated only when BombPressed removes the second pair of buttons.
    /// </summary>
    public GameObject bomb_deactivate;
    public Button bomb_Btn;

    




    /// <summary>
    /// Binds each clip to its source first, so later Play() calls need no clip argument.
    /// </summary>
    void Start()
    {
        // background music script
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        // Sets the music icon from the saved "Muted" pref so it matches the state at load.
        updateIcon();
       



        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;



        // The listener fires on any change to input_4, including when it is cleared;
        // ValueChangeCheck ignores the empty case.
        input_4.onValueChanged.AddListener(a => { ValueChangeCheck(); });

        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        
        coin_text.text = DataManger.GetCoins().ToString();    



   
    }

    /// <summary>
    /// Each successful press costs 40 coins and hides one pair of keys. The first press hides 2 and
    /// 6; once those are gone, the next hides 3 and 9 and shows bomb_deactivate. Example: 100 coins
    /// drop to 60, then to 20, and a third press opens the ad-coin panel. The ad-coin panel also
    /// opens when coins are under 40 or all four keys are already hidden.
    /// </summary>
    public void BombPressed()
    {
        if(btn2.IsActive()&&btn6.IsActive()&&DataManger.GetCoins() >= 40)
        {
         btn2.gameObject.SetActive(false);
         btn6.gameObject.SetActive(false);
        // Reads the balance back after saving, so the label shows the stored value.
        DataManger.SaveCoins(DataManger.GetCoins()- 40);
        coin_text.text = DataManger.GetCoins().ToString();
        } 
        else if(btn3.IsActive()&&btn9.IsActive()&&DataManger.GetCoins() >= 40)
        {

        btn3.gameObject.SetActive(false);
        btn9.gameObject.SetActive(false);
        DataManger.SaveCoins(DataManger.GetCoins()- 40);
        coin_text.text = DataManger.GetCoins().ToString();

       bomb_deactivate.SetActive(true);

        }
         else

       {
          // Deactivates the password popup directly, without its close trigger.
          adCoinPanelObj.SetActive(true);
          passPopUP_Obj.SetActive(false);
        
        }
        
    }

     
    /// <summary>
    /// All ten digit handlers follow this pattern: take the label text, send it to CheckEmptyField,
    /// then play the click sound.
    /// </summary>
    public void ButtonOneClick()
    {
    
     inputValue = btn1_text.text.ToString();   
     CheckEmptyField(inputValue);

      btn_audioSource.Play();
    }
    /// <summary>
    /// Also shows the level-clear panel and plays its sound; ActivationRoutines separately
    /// activates levelClearObj after a timed wait.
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
    /// Fills only the first empty field, in the order 1 to 4, and ignores the press once all four
    /// are filled. Writing input_4 fires its listener, which runs the code check.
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
       
    }

    /// <summary>
    /// Example: fields "4", "5", "0", "1" join to "4501" and parse to 4501, which starts
    /// ActivationRoutines. Because the string is parsed as an int, leading zeros drop: "0", "4",
    /// "5", "0" gives 450.
    /// </summary>
    public void ValueChangeCheck()
    {
        if(input_4.text.ToString().Equals(string.Empty))
        {
            
        }
        else
        {

        string input1= input_1.text.ToString();

        string input2= input_2.text.ToString();

        string input3= input_3.text.ToString();

        string input4= input_4.text.ToString();

        string finalPassword = input1+input2+input3+input4;

        // int.Parse throws if the joined text is not a valid integer.
        int checkPassword =int.Parse(finalPassword);
        if(checkPassword == 4501)
        {
          StartCoroutine(ActivationRoutines());
        }
        else
             {
            
              // The wrong-answer coroutine later clears all fields, and that change to input_4
              // re-enters this method through the empty branch.
              StartCoroutine(ActivationRoutine());

              wrong_answer_audioSource.Play();
              Handheld.Vibrate();
             }
        }
    }

   
    /// <summary>
    /// Escape returns to the Home scene from any state.
    /// </summary>
    void Update()
    {
       if(Input.GetKeyDown(KeyCode.Escape))
        {
        SceneManager.LoadScene("Home");
        }

      

        // Each panel is tested on its own in the same frame, so several can close from one tap.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        HideIfClickedOutside(hintObj);



        // Redrawn every frame, so the coin label follows the stored balance even if some path
        // skips updating it.
        coin_text.text = DataManger.GetCoins().ToString(); 
    }

    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    public void CurrentScreen()
   {
        SceneManager.LoadScene("Level2");
        btn_audioSource.Play();
      
   }
    public void GotoLevelsScreen()
   {
     
     SceneManager.LoadScene("levels");
     btn_audioSource.Play();
   }
    public void MoveToLevel3()
    {
        SceneManager.LoadScene("level3");
        btn_audioSource.Play();
    
    }



    public void BtnClickSound()
   {
      btn_audioSource.Play();
   }
   /// <summary>
   /// Checks from input_4 down to input_1 and clears the last filled field only. Example: "4", "5",
   /// "", "" becomes "4", "", "", "". Nothing changes when all four fields are empty.
   /// </summary>
   public void EraseTextInputField()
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
  public void PasswordPopUpAnimation()
    {
     passwordPad_animator.SetTrigger("open_popup");
    }
  

  public void PasswordPopUpAnimation_close()
    {
      // Any exception from SetTrigger is caught and discarded.
      try
      {
      passwordPad_animator.SetTrigger("close_popup");
   
      }
      catch (System.Exception ex)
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
      catch (System.Exception ex)
      {
          ex.Message.ToString();
      }
      
    }
  /// <summary>
  /// PasswordPopUpAnimation_close only sets the trigger, so this is the step that deactivates the
  /// popup.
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




    /// <summary>
    /// Uses GetMouseButton, so it fires on every frame the left button is held while the pointer is
    /// outside the active panel's rect, tested with Camera.main. The password and pause panels get
    /// their close trigger; the other three panels are deactivated at once. Each panel passed in
    /// must have a RectTransform.
    /// </summary>
    private void HideIfClickedOutside(GameObject panel)
    {
        if (Input.GetMouseButton(0) && panel.activeSelf &&
                   !RectTransformUtility.RectangleContainsScreenPoint(
                       panel.GetComponent<RectTransform>(),
                       Input.mousePosition,
                       Camera.main))
        {
            if (panel.Equals(passPopUP_Obj))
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
            else if(panel.Equals(hintObj))
            {
                panel.SetActive(false);
            }
            
        }
    }


    /// <summary>
    /// The first purchase costs 40 coins and records hint 1 as owned. Once it is owned, later
    /// presses are free and show the slide again, and also hint 2's slide, with its button hidden,
    /// if hint 2 is owned.
    /// </summary>
    public void Hintbtn()
    {
      
     
    

    // Ownership is read from DataManger, so a purchase carries over to later visits.
    if(DataManger.isSecondLevelHint1Acquire())
    {
      hintSlide.gameObject.SetActive(true);
      
      if(DataManger.isSecondLevelHint2Acquire())
        {
        // Shown with SetActive here, while Hint2btn opens the same slide through
        // slidehint2_animator.
        hint2Slide.gameObject.SetActive(true);   
        hint2_btn.gameObject.SetActive(false);

        }
      else
        {
           
        }
        

    }
    else if(DataManger.GetCoins() >= 40)
    {
      hintSlide.gameObject.SetActive(true);
   
      DataManger.SaveCoins(DataManger.GetCoins()- 40);
      
      coin_text.text = DataManger.GetCoins().ToString();

      // Saved after charging, so the next press takes the free branch above.
      DataManger.saveSecondLevelHint1State(1); // 1--for active
    }
    
     else
       {
           
            // Swaps the hint panel for the ad-coin panel.
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
       }
    
    } 

    /// <summary>
    /// The first successful press charges 60 coins; an owned hint 2 opens its slide again for
    /// nothing. The button is hidden after purchase.
    /// </summary>
    public void Hint2btn()
    {
       if(DataManger.isSecondLevelHint2Acquire())
       {
           // An owned hint reopens through the animator trigger at no cost.
           slidehint2_animator.SetTrigger("openSlide");
           hint2_btn.gameObject.SetActive(false);
       }
       else if(DataManger.GetCoins() >= 60)
       {

       slidehint2_animator.SetTrigger("openSlide");
        // Example: 100 coins drop to 40.
        DataManger.SaveCoins(DataManger.GetCoins()- 60);
      
      coin_text.text = DataManger.GetCoins().ToString();
      DataManger.saveSecondLevelHint2State(1);
      hint2_btn.gameObject.SetActive(false);

       }
       else
       {
          adCoinPanelObj.SetActive(true);
          hintPanelObj.SetActive(false);
       }
       
    }

    /// <summary>
    /// Reveals the digit for the first empty field, in the order 4, 5, 0, 1, for 40 coins, whatever
    /// the earlier fields hold. Example: "4", "" with 100 coins puts "5" in input_2 and leaves 60
    /// coins. With 40 or more coins and all fields full, nothing happens and nothing is charged.
    /// Filling input_4 triggers the code check.
    /// </summary>
    public void AddHintTextInputField()
    {
     if(DataManger.GetCoins() >= 40)
     {
       if(input_1.text.ToString().Equals(string.Empty))
       {
          input_1.text ="4";

            DataManger.SaveCoins(DataManger.GetCoins()- 40);
      
           coin_text.text = DataManger.GetCoins().ToString();
       }
       else if(input_2.text.ToString().Equals(string.Empty))
       {
           input_2.text ="5";
         DataManger.SaveCoins(DataManger.GetCoins()- 40);
      
          coin_text.text = DataManger.GetCoins().ToString();
       }
       else if(input_3.text.ToString().Equals(string.Empty))
       {
           input_3.text = "0";
            DataManger.SaveCoins(DataManger.GetCoins()- 40);
      
           coin_text.text = DataManger.GetCoins().ToString();
       }
        else if(input_4.text.ToString().Equals(string.Empty))
       {
           input_4.text = "1";
           DataManger.SaveCoins(DataManger.GetCoins()- 40);
      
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
    /// Clearing input_4 fires its listener, which returns without checking.
    /// </summary>
    public void ClearFields()
    {
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
    }

     /// <summary>
     /// Flashes the wrong-answer panel for one second, then resets all four fields so a new attempt
     /// can start.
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
     /// Timeline after a match: at 1 s the popup closes and the door trigger and sound start; at 3
     /// s the level-clear panel appears; at 4 s the image is disabled and the play panel is shown.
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

        // Saves 3 as the current level whenever this step runs.
        DataManger.SaveCurrentLevel(3);

        // The clear flag is checked before it is saved, so the 10-coin reward is paid only on the
        // first clear. Example: 50 coins become 60 the first time and stay 60 on a replay.
        if(DataManger.isSecondLevelClear())
           {

           }
           else
           {
              DataManger.SaveCoins(DataManger.GetCoins()+10);
              coin_text.text = DataManger.GetCoins().ToString();
           }

           DataManger.saveSecondLevelClear();
        
       

       
    }

    /// <summary>
    /// Toggles first, then redraws the icon from the "Muted" pref, so the icon reflects whatever
    /// ToggleSound leaves there.
    /// </summary>
    public void muteBackgroundMusic()
    {
       background_Music.ToggleSound();
       updateIcon();
    }


    public void updateIcon()
    {
        // A missing key counts as 0 and shows the on sprite; any nonzero value shows the off
        // sprite.
        if(PlayerPrefs.GetInt("Muted",0) == 0)
        {
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }
        else
        {
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;   
        }
    }

}
