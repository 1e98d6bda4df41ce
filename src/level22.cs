/*
 * Runs one password-puzzle level. Number-pad presses write their button's label text into eight
 * input fields, filled left to right. Once the eighth field gets a value, all eight are joined and
 * compared with the answer. A match runs a timed coroutine that closes the pad, opens the door,
 * shows the level-clear panel, records level 23 and pays a one-time 5-coin reward. A miss flashes
 * a wrong-answer panel, vibrates and clears the fields. Coins read and written through DataManger
 * pay for hints, letter reveals and a bomb that hides pad buttons, and a short balance opens the
 * ad-coin panel instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class level22 : MonoBehaviour
{
    /// <summary>
    /// Found by type lookup in Start and used only by muteBackgroundMusic to toggle sound.
    /// </summary>
    private Dont_kil_background_music background_Music;

    /// <summary>
    /// Set in Start from the active scene's build index; nothing else in this class reads it.
    /// </summary>
    private int sceneIndex;

    
    /// <summary>
    /// The eight answer slots. CheckEmptyField and AddHintTextInputField fill the first empty one,
    /// EraseTextInputField clears the last filled one, and a change on input_8 triggers the answer
    /// check.
    /// </summary>
    public InputField input_1,input_2,input_3,input_4,input_5,input_6,input_7,input_8;

    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;

    /// <summary>
    /// A pad press writes the label's string into a slot, so the label decides the character, not
    /// the button.
    /// </summary>
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text;

    public Text coin_text;

    /// <summary>
    /// Holds the label text of the last pressed pad button just long enough to pass it to
    /// CheckEmptyField.
    /// </summary>
    private string inputValue;
    public GameObject passPopUP_Obj;
    public GameObject levelClearObj;
    public GameObject PausePanelObj;
    public GameObject hintPanelObj;
    public GameObject adCoinPanelObj;
    public GameObject wrongAnswerPanelObj;

    public Animator animator;
    public  Animator passwordPad_animator;
    public  Animator pausePad_animator;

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
    /// Hintbtn shows these two slides with SetActive, while Hint2btn opens hint 2 through
    /// slidehint2_animator instead.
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
    /// Shown only by the second branch of BombPressed.
    /// </summary>
    public GameObject bomb_deactivate;






    // Start is called before the first frame update
    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        // Each AudioSource gets its clip once here, so later handlers only need to call Play.
        btn_audioSource.clip = btn_click_audioClip;

         door_audio_source.clip = door_audio_clip;

         level_clear_audioSource.clip = level_clear_audioClip;

         wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only input_8 is watched. Because pad presses and letter reveals fill slots in order,
        // input_8 is the last slot to receive a value.
        input_8.onValueChanged.AddListener(delegate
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

     public void BombPressed()
     {
       // Example with 100 coins. The first press hides btn2 and btn6 for one 40-coin charge,
       // leaving 60. The second press fails the first test because btn2 is now inactive, so it
       // hides btn0 and leaves 20. The third press opens the ad-coin panel, which also happens
       // whenever the balance is under 40.
       if(btn2.IsActive() && btn6.IsActive() && DataManger.GetCoins() >= 40)
       {
           btn2.gameObject.SetActive(false);
           btn6.gameObject.SetActive(false);

           DataManger.SaveCoins(DataManger.GetCoins()-40);


           coin_text.text = DataManger.GetCoins().ToString();


       }else if(btn0.IsActive() && DataManger.GetCoins() >= 40)
       {
           btn0.gameObject.SetActive(false);

           DataManger.SaveCoins(DataManger.GetCoins()-40);


           coin_text.text = DataManger.GetCoins().ToString();

           bomb_deactivate.SetActive(true);
       }else
       {
           adCoinPanelObj.SetActive(true);

           passPopUP_Obj.SetActive(false);
       }
     }

    /// <summary>
    /// Every digit handler follows this pattern. The click sound plays even when all eight slots
    /// are full and nothing is written.
    /// </summary>
    public void ButtonOneClick()
    {
        inputValue = btn1_text.text.ToString();

        CheckEmptyField(inputValue);

        btn_audioSource.Play();
    }
	
	public void onDoorOpenAnimationFinished() {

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
    /// Writes into the first empty slot from input_1 to input_8, and drops the value when all eight
    /// are full. Writing input_8 fires its onValueChanged listener, so the eighth entry runs
    /// ValueChangeCheck at once.
    /// </summary>
    public void CheckEmptyField(string check_field)
    {
        if(input_1.text.ToString().Equals(""))
        {
            input_1.text = check_field;
        }
        else if(input_2.text.ToString().Equals(""))
        {
             input_2.text = check_field;
        }else if(input_3.text.ToString().Equals(""))
        {
             input_3.text = check_field;
        }else if(input_4.text.ToString().Equals(""))
        {
             input_4.text = check_field;
        }else if(input_5.text.ToString().Equals(""))
        {
             input_5.text = check_field;
        }else if(input_6.text.ToString().Equals(""))
        {
             input_6.text = check_field;
        }else if(input_7.text.ToString().Equals(""))
        {
             input_7.text = check_field;
        }else if(input_8.text.ToString().Equals(""))
        {
             input_8.text = check_field;
        }
    }

    public void ValueChangeCheck()
    {
         // Clearing input_8, through erasing or ClearFields, also fires the listener. This empty
         // branch makes those changes do nothing.
         if(input_8.text.ToString().Equals(""))
        {
             
        }else
        {
             string v1 = input_1.text.ToString();

             string v2 = input_2.text.ToString();

             string v3 = input_3.text.ToString();

             string v4 = input_4.text.ToString();

             string v5 = input_5.text.ToString();


             string v6 = input_6.text.ToString();


             string v7 = input_7.text.ToString();


             string v8 = input_8.text.ToString();

             string allCombinationString = v1+v2+v3+v4+v5+v6+v7+v8;

             // The comparison is exact and case-sensitive, so "alphabet" fails. The letters
             // revealed by AddHintTextInputField spell this answer in order.
             if(allCombinationString == "ALPHABET")
             {
                 StartCoroutine(ActivationRoutines());
             }else
             {
                 // The routine clears the fields after one second. Clearing input_8 re-enters
                 // ValueChangeCheck through the empty branch, so it does not loop.
                 StartCoroutine(ActivationRoutine());

                 wrong_answer_audioSource.Play();

                 Handheld.Vibrate();

             }
        }  
    }


    void Update() 
    {
        // Escape leaves for Home at any time, whatever panel is open.
        if(Input.GetKeyDown(KeyCode.Escape)) 
        {
            SceneManager.LoadScene("Home");
        }


        // All four panels are tested on every frame.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);

        // The coin label is refreshed every frame, so it stays current even when a handler does
        // not set it.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    public void Home()
    {
        SceneManager.LoadScene("Home");

        btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        // Reloading this level by name resets all fields and panels to their scene state.
        SceneManager.LoadScene("level22");

        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen3");

        btn_audioSource.Play();
    }

    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level23");

        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Works like a backspace. The nested checks go from input_8 down to input_1 and clear only the
    /// highest-numbered non-empty slot, and nothing happens when all slots are empty. Example: with
    /// A, L and P in slots 1 to 3, only input_3 is cleared.
    /// </summary>
    public void EraseTextInputField()
    {
        if(input_8.text.ToString().Equals(""))
        {
            if(input_7.text.ToString().Equals(""))
            {
                if(input_6.text.ToString().Equals(""))
            {
                if(input_5.text.ToString().Equals(""))
                {
                    if(input_4.text.ToString().Equals(""))
                    {
                         if(input_3.text.ToString().Equals(""))
                         {
                              if(input_2.text.ToString().Equals(""))
                              {
                                   if(input_1.text.ToString().Equals(""))
                                   {

                                   }else
                                   {
                                        input_1.text = "";
                                   }
                              }else
                              {
                                   input_2.text = "";
                              }
                         }else
                         {
                              input_3.text = "";
                         }
                    }else
                    {
                         input_4.text = "";
                    }
                }else
                {
                    input_5.text = "";
                }
            }else
            {
                input_6.text = "";
            }
            }
            else
            {
                input_7.text = "";
            }
        
        }else
        {
            input_8.text = "";
        }
        
    }

    public void PasswordPopUpAnimation() {

        passwordPad_animator.SetTrigger("open_popup");
    }

    public void PasswordPopUpAnimation_close() {

        // HideIfClickedOutside calls this on every frame while the mouse is held outside the
        // active pad. The trigger can therefore be set again and again until the pad is
        // deactivated, for example by passwordCloseAnimationCompleted. Any exception from
        // SetTrigger is caught, so the caller carries on.
        try
            {
                passwordPad_animator.SetTrigger("close_popup");
            }catch(System.Exception e)
            {
                 string error_msg = e.Message.ToString();
                    
                
            }
        
    }

    public void PausePopUpAnimation_close() {

        try
            {
                pausePad_animator.SetTrigger("close_pause");
            }catch(System.Exception e)
            {
                 string error_msg = e.Message.ToString();
                    
                
            }
        
    }

    /// <summary>
    /// This class never calls it. Deactivating the pad here rather than in
    /// PasswordPopUpAnimation_close lets the close animation play while the pad is still active.
    /// </summary>
    public void passwordCloseAnimationCompleted(){

        passPopUP_Obj.gameObject.SetActive(false);
    }

    public void pauseCloseAnimationCompleted()
    {
            PausePanelObj.gameObject.SetActive(false);
    }
    public void OpenPausePanelAnimation() {

        pausePad_animator.SetTrigger("open_pause");
    }

    void HideIfClickedOutside(GameObject panel)
    {
        // GetMouseButton is true for every frame the button is held, not just the first. The
        // screen point is tested against the panel's RectTransform through Camera.main, so each
        // panel passed in needs a RectTransform.
        if(Input.GetMouseButton(0) && panel.activeSelf 
        && !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
            // The password and pause panels close through their animators, while the hint and
            // ad-coin panels are deactivated at once. Any other panel passed in is left alone.
            if(panel.Equals(passPopUP_Obj))
            {
                PasswordPopUpAnimation_close();
            }else if(panel.Equals(PausePanelObj))
            {
                PausePopUpAnimation_close();
            }else if(panel.Equals(hintPanelObj))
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
           // Once hint 1 is owned, presses cost nothing. Hint 2's slide is shown, and its button
           // hidden, only if hint 2 was also bought. Example: with 45 coins the first press leaves
           // 5 and records ownership, and later presses take this branch.
           if(DataManger.isTwentytwoLevelHint1Acquire()) 
           {
                hintSlide.gameObject.SetActive(true);

                if(DataManger.isTwentytwoLevelHint2Acquire())
                {
                     hint2Slide.gameObject.SetActive(true);

                    hint2_btn.gameObject.SetActive(false);
                }else
                {

                }

           }else if(DataManger.GetCoins() >= 40)
           {
                hintSlide.gameObject.SetActive(true);

               DataManger.SaveCoins(DataManger.GetCoins()-40);


               coin_text.text = DataManger.GetCoins().ToString();
               
               DataManger.saveTwentytwoLevelHint1State(1);
           }else
           {
               // With fewer than 40 coins the ad-coin panel replaces the hint panel.
               adCoinPanelObj.gameObject.SetActive(true);
               hintPanelObj.SetActive(false);
               
           }

    }

    /// <summary>
    /// Costs 60 coins once; a bought hint 2 opens its slide again for nothing. The button is hidden
    /// afterwards.
    /// </summary>
    public void Hint2btn()
    {
        if(DataManger.isTwentytwoLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if(DataManger.GetCoins() >= 60)
        {
             // Example: 70 coins leave 10 after this branch, and ownership is recorded so later
             // presses take the first branch.
             slidehint2_animator.SetTrigger("openSlide");

               DataManger.SaveCoins(DataManger.GetCoins()-60);


               coin_text.text = DataManger.GetCoins().ToString();

               DataManger.saveTwentytwoLevelHint2State(1);

               hint2_btn.gameObject.SetActive(false);
        }else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    public void AddHintTextInputField()
    {
         // The balance is checked before any slot is searched. With all slots full and at least 40
         // coins, nothing happens and nothing is charged. With under 40, the ad panel opens even
         // if the slots are full.
         if(DataManger.GetCoins() >= 40)
        {
            // The correct letter goes into the first empty slot whatever the earlier slots hold.
            // With "A" and "X" already entered, input_3 gets "P" and the joined string still
            // fails. Revealing the eighth letter sets input_8 and runs the answer check.
            if(input_1.text.ToString().Equals(""))
            {
                input_1.text = "A";

                DataManger.SaveCoins(DataManger.GetCoins()-40);

               coin_text.text = DataManger.GetCoins().ToString();

            }
            else if(input_2.text.ToString().Equals(""))
            {
                input_2.text = "L";

                 DataManger.SaveCoins(DataManger.GetCoins()-40);

               coin_text.text = DataManger.GetCoins().ToString();

            }else if(input_3.text.ToString().Equals(""))
            {
                input_3.text = "P";

                 DataManger.SaveCoins(DataManger.GetCoins()-40);

               coin_text.text = DataManger.GetCoins().ToString();

            }else if(input_4.text.ToString().Equals(""))
            {
                input_4.text = "H";

                DataManger.SaveCoins(DataManger.GetCoins()-40);


               coin_text.text = DataManger.GetCoins().ToString();


            }else if(input_5.text.ToString().Equals(""))
            {
                input_5.text = "A";

                 DataManger.SaveCoins(DataManger.GetCoins()-40);

               coin_text.text = DataManger.GetCoins().ToString();

            }else if(input_6.text.ToString().Equals(""))
            {
                input_6.text = "B";

                 DataManger.SaveCoins(DataManger.GetCoins()-40);

               coin_text.text = DataManger.GetCoins().ToString();
            }else if(input_7.text.ToString().Equals(""))
            {
                input_7.text = "E";

                 DataManger.SaveCoins(DataManger.GetCoins()-40);

               coin_text.text = DataManger.GetCoins().ToString();
            }else if(input_8.text.ToString().Equals(""))
            {
                input_8.text = "T";

                 DataManger.SaveCoins(DataManger.GetCoins()-40);

               coin_text.text = DataManger.GetCoins().ToString();
            }

        }else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }
            
    }

    public void ClearFields()
    {
        input_1.text = "";
        input_2.text = "";
        input_3.text = "";
        input_4.text = "";
        input_5.text = "";
        input_6.text = "";
        input_7.text = "";
        input_8.text = "";
    }

    IEnumerator ActivationRoutine()
    {

        // A zero-second wait still defers showing the panel to a later frame.
        yield return new WaitForSeconds(0f);
     

        wrongAnswerPanelObj.SetActive(true);

        yield return new WaitForSeconds(1f);
     

        wrongAnswerPanelObj.SetActive(false);

        // The fields are cleared only after the one-second flash, so the wrong entry stays visible
        // until then.
        ClearFields();
    }

    IEnumerator ActivationRoutines()
    {

        // Timeline after a match. At one second the pad closes and the door opens with sound. Two
        // seconds later the level-clear panel appears. One more second later the play panel
        // replaces the image and level 23 is saved.
        yield return new WaitForSeconds(1f);
        passPopUP_Obj.gameObject.SetActive(false);

        animator.SetTrigger("open");

        door_audio_source.Play();
      

        yield return new WaitForSeconds(2f);
        levelClearObj.SetActive(true);

        yield return new WaitForSeconds(1f);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);

        DataManger.SaveCurrentLevel(23);

        // The reward is paid only when the level is not yet marked clear, and the mark is saved
        // after it. Example: a first clear takes 20 coins to 25, while a replay leaves 25.
        if(DataManger.isTwentyTwoLevelClear())
        {

        }else
        {
            DataManger.SaveCoins(DataManger.GetCoins()+5);

            coin_text.text = DataManger.GetCoins().ToString();
        }

        


        DataManger.saveTwentyTwoLevelClear();
    }

    public void muteBackgroundMusic()
    {
        // This relies on the music object found in Start.
        background_Music.ToggleSound();
        updateIcon();
    }

    public void updateIcon()
    {
        // The sprite follows the "Muted" preference, and a missing key counts as 0, which shows
        // the on sprite. After a toggle, the icon is correct only if that key is updated before
        // this runs.
        if(PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }else
        {
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;
        }

        
    }




}
