/*
 * Runs a seven-letter word puzzle level. Keypad buttons write their label into the first empty
 * input field, and any change to the seventh field checks the joined word. A match plays a timed
 * door and level-clear sequence, saves progress and pays a first-clear reward. A mismatch flashes
 * a wrong-answer panel, vibrates and clears the fields. Coins from DataManger pay for hiding
 * keypad keys, revealing letters and buying hints, and the ad-coin panel opens when the balance is
 * short; Update handles Escape, closes panels on outside clicks and refreshes the coin label every
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
 

public class level27 : MonoBehaviour
{

    /// <summary>
    /// Looked up once in Start; muteBackgroundMusic calls through this reference.
    /// </summary>
    private Dont_kil_background_music background_Music;
    int sceneIndex;
    /// <summary>
    /// The seven fields are filled in order 1 to 7 and erased in order 7 to 1, and only input_7 has
    /// a change listener.
    /// </summary>
    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    public InputField input_5;
    public InputField input_6;
    public InputField input_7;


    /// <summary>
    /// BombPressed can hide btn3, btn6, btn0 and btn1 in pairs.
    /// </summary>
    public Button btn1,btn2,btn3,btn4,btn5,btn6,btn7,btn8,btn9,btn0; 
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
    /// Label of the last pressed keypad button, passed straight on to CheckEmptyField.
    /// </summary>
    string inputValue;

    public GameObject passPopUP_Obj,levelClearObj,PausePanelObj,hintPanelObj,adCoinPanelObj,wrongAnswerPanelObj;

    /// <summary>
    /// animator gets the "open" trigger on a correct answer; the other two drive the password and
    /// pause popups.
    /// </summary>
    public Animator animator,passwordPad_animator,pausePad_animator;

    public AudioClip btn_click_audioClip;
    public AudioSource btn_audioSource;

    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;

    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;

    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;

    public Button musicToggleButton; // Reference to the music toggle button
    public Sprite music_on_sprite;    // Reference to the music on sprite
    public Sprite music_off_sprite;   // Reference to the music off sprite

    public GameObject hintSlide,hint2Slide;
    public Animator slidePanel_animator;

    public Animator slidehint2_animator;
    public Button hint_btn1,hint2_btn;

    /// <summary>
    /// Disabled, and active_play_panel shown, at the end of a successful answer.
    /// </summary>
    public Image d_active_img;
    public GameObject active_play_panel;
    public GameObject bomb_deactivate;

    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        btn_audioSource.clip = btn_click_audioClip;

        door_audio_source.clip = door_audio_clip;

        level_clear_audioSource.clip = level_clear_audioClip;

        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Fires on every change to input_7, including clears, so ValueChangeCheck must ignore an
        // empty last field.
        input_7.onValueChanged.AddListener(delegate {ValueChangeCheck();});

        sceneIndex = SceneManager.GetActiveScene().buildIndex;

       // Update keeps rewriting this label each frame, so this only sets the first frame.
       coin_text.text = DataManger.GetCoins().ToString();
    }


    private void SubmitName(string arg0){
        Debug.Log(arg0);
        
    }


    public void BombPressed()
    {
        // Each press costs 40 coins. The first press hides btn3 and btn6 and the second hides btn0
        // and btn1. With 100 coins that goes 100 to 60 to 20, and a third press opens the ad
        // panel. Once both pairs are hidden, every later press also lands in the else branch
        // whatever the balance.
        if((btn3.IsActive() && btn6.IsActive()) && DataManger.GetCoins()>=40)
        {
            btn3.gameObject.SetActive(false);
            btn6.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text =  DataManger.GetCoins().ToString();
        }
        else if((btn0.IsActive() && btn1.IsActive()) && DataManger.GetCoins()>=40)
        {
            btn0.gameObject.SetActive(false);
            btn1.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text =  DataManger.GetCoins().ToString();
            // Only the second pair's removal shows bomb_deactivate.
            bomb_deactivate.SetActive(true);
        }
        else{
            // The password popup is closed so the ad-coin panel is the only one showing.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }
    /// <summary>
    /// Each digit handler writes its button's visible Text, not a fixed digit, so the character
    /// entered is whatever that label currently shows.
    /// </summary>
    public void ButtonOneClick()
    {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    /// <summary>
    /// ActivationRoutines also shows levelClearObj on a timer, so the panel can be activated from
    /// both paths.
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
    /// Writes into the lowest-numbered empty field. When all seven are full, the value is dropped.
    /// Only the write into input_7 starts an answer check.
    /// </summary>
    public void CheckEmptyField(String check_field)
    {
        if(input_1.text.ToString().Equals(string.Empty)){
            input_1.text = check_field;
        } else if (input_2.text.ToString().Equals(string.Empty)){
            input_2.text = check_field;
        }else if (input_3.text.ToString().Equals(string.Empty)){
            input_3.text = check_field;
        }else if (input_4.text.ToString().Equals(string.Empty)){
            input_4.text = check_field;
        }else if (input_5.text.ToString().Equals(string.Empty)){
            input_5.text = check_field;
        }else if (input_6.text.ToString().Equals(string.Empty)){
            input_6.text = check_field;
        }else if (input_7.text.ToString().Equals(string.Empty)){
            input_7.text = check_field;
        }
    }

    /// <summary>
    /// Joins the seven fields and compares the result with "EXPRESS" exactly and case-sensitively.
    /// E, X, P, R, E, S, S passes. Lowercase letters, or a field holding two characters, fail.
    /// </summary>
    public void ValueChangeCheck()
    {
        if(!input_7.text.ToString().Equals(string.Empty)){
        String input_value_1 = input_1.text.ToString();
        String input_value_2 =input_2.text.ToString();
        String input_value_3 = input_3.text.ToString();
        String input_value_4 = input_4.text.ToString();
        String input_value_5 = input_5.text.ToString();
        String input_value_6 = input_6.text.ToString();
        String input_value_7 = input_7.text.ToString();

        String input_value = input_value_1+input_value_2+input_value_3+input_value_4+input_value_5+input_value_6+input_value_7;
        if(input_value == "EXPRESS"){
            // The success path runs as a coroutine so the door and panels can appear on timers.
            StartCoroutine(ActivationRoutines());
         }
         else{
            // A wrong word shows the panel for a second and then clears every field via
            // ActivationRoutine.
            StartCoroutine(ActivationRoutine());
            wrong_answer_audioSource.Play();
            Handheld.Vibrate();
           }
        }
    }
    void Update()
    {   
        
          // Escape leaves to the Home scene at once, without sound or saving.
          if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }
        
        // Runs each frame for all four panels; the check itself skips panels that are inactive.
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

    public void CurrentScreen() {
        // Reloading by name restarts the level with empty fields and a fresh keypad.
        SceneManager.LoadScene("level27");
        btn_audioSource.Play();
     } 
     public void GotoLevelsScreen() {
        SceneManager.LoadScene("levelScreen3");
        btn_audioSource.Play();
     }

    public void MoveToNextLevel() {
       SceneManager.LoadScene("level28");
       btn_audioSource.Play();
      
    }  

      public void BtnClickSound() {
       btn_audioSource.Play();
    }

    /// <summary>
    /// Acts as a backspace: clears only the highest-numbered non-empty field. With fields 1 to 3
    /// filled, input_3 is cleared, and when all are empty nothing changes.
    /// </summary>
    public void EraseTextInputField()
    {
         if(input_7.text.ToString().Equals(string.Empty)){
            if(input_6.text.ToString().Equals(string.Empty)){
                if(input_5.text.ToString().Equals(string.Empty)){
                    if(input_4.text.ToString().Equals(string.Empty)){
                        if(input_3.text.ToString().Equals(string.Empty)){
                            if(input_2.text.ToString().Equals(string.Empty)){
                                if(input_1.text.ToString().Equals(string.Empty)){
                                }
                                else{
                                    input_1.text = string.Empty;
                                }
                            }
                            else{
                                input_2.text = string.Empty;
                            }
                        }
                        else{
                            input_3.text = string.Empty;
                        }
                    }
                    else{
                       input_4.text = string.Empty; 
                    }
                }
                else{
                    input_5.text = string.Empty;
                }
            }
            else{
                input_6.text = string.Empty;
            }
        }
        else{
                input_7.text = string.Empty;
        }
    }

  /// <summary>
  /// Trigger names here and below must match parameters in the attached Animator controllers.
  /// </summary>
  public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }

    public void PasswordPopUpAnimation_close()
    {
         // Any exception from SetTrigger is caught and its message kept only in a local variable,
         // so the caller carries on.
         try
        {
        passwordPad_animator.SetTrigger("close_popup");
        }
        catch (Exception e)
        {
           String error_msg = e.Message.ToString();
        }
    }

    public void PausePopUpAnimation_close()
    {
        try{
        pausePad_animator.SetTrigger("close_pause");
        }catch (Exception e){
           String error_msg = e.Message.ToString();
        }
    }

    /// <summary>
    /// The close trigger only starts the animation; the popup stays active until this method
    /// deactivates it.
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
    /// Fires while the left button is held, the panel is active, and the pointer lies outside its
    /// RectTransform as seen by Camera.main. The check repeats on every frame the button stays
    /// down. Password and pause panels close through their animations, while the hint and ad-coin
    /// panels are hidden at once.
    /// </summary>
    void HideIfClickedOutside(GameObject panel)
    {
        if (Input.GetMouseButton(0) && panel.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
            if(panel.Equals(passPopUP_Obj)){
               PasswordPopUpAnimation_close();
            } else if(panel.Equals(PausePanelObj)){
                PausePopUpAnimation_close();
            }
            else if(panel.Equals(hintPanelObj)){
                panel.SetActive(false);
            }else if(panel.Equals(adCoinPanelObj)){
                panel.SetActive(false);
            }
            
        }
    }

    public void Hintbtn()
    {
        // After the first hint is bought, pressing again shows the slide and charges nothing. If
        // the second hint is also bought, its slide is shown as well and its button hidden.
        if(DataManger.isTwentysevenLevelHint1Acquire()){
                    hintSlide.gameObject.SetActive(true);

            if(DataManger.isTwentysevenLevelHint2Acquire()){
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }
            else{
            }
        }
       else if(DataManger.GetCoins()>=40)
       {
            // The first purchase costs 40 coins and saves the hint 1 flag, so later presses take
            // the free branch above. For example, 50 coins become 10.
            hintSlide.gameObject.SetActive(true);
            DataManger.SaveCoins( DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveTwentysevenLevelHint1State(1);
       }
       else
       {
            // The hint panel is closed so the ad-coin panel replaces it.
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
       }
       
    }

    public void Hint2btn()
    {
          // This costs 60 coins once; a bought hint 2 opens its slide again for nothing. The button
          // is hidden afterwards.
          if(DataManger.isTwentysevenLevelHint2Acquire())
          {
              // Hint 2 is opened through its animator, unlike hint 1, which is switched on with
              // SetActive.
              slidehint2_animator.SetTrigger("openSlide");
              hint2_btn.gameObject.SetActive(false);
          }
          else if(DataManger.GetCoins()>= 60)
       {
           // The check is >=, so exactly 60 coins is enough and leaves 0.
           slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveTwentysevenLevelHint2State(1);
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
        // Reveals the answer letter for the first empty field at 40 coins each. With E and X
        // already entered, input_3 gets "P" and 100 coins become 60. The letter is placed by
        // position even if earlier fields are wrong, and filling input_7 starts the answer check.
        // With all fields full, nothing is written or charged.
        if(DataManger.GetCoins() >= 40){
            if(input_1.text.ToString().Equals(string.Empty)){
                input_1.text = "E";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty)){
                input_2.text = "X";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty)){
                input_3.text = "P";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty)){
                input_4.text = "R";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty)){
                input_5.text = "E";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty)){
                input_6.text = "S";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty)){
                input_7.text = "S";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            }
            else
            {
                 // Reached only when coins are below 40; the password popup is closed in favour of
                 // the ad-coin panel.
                 adCoinPanelObj.gameObject.SetActive(true);
                 passPopUP_Obj.gameObject.SetActive(false);
            }
    }
    /// <summary>
    /// Clearing input_7 fires its listener, which ValueChangeCheck ignores because the field is now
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
        input_7.text = string.Empty;
    }

    /// <summary>
    /// Wrong-answer path: shows the panel, waits one second, hides it and empties all seven fields.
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
    /// Success timeline. At 1 s the popup hides and the door opens with sound. At 3 s the
    /// level-clear panel shows. At 4 s the play panel appears and progress is saved.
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
        // Saved on every clear, including replays.
        DataManger.SaveCurrentLevel(28);
        // The 5-coin reward is paid only before the clear flag exists, and the flag is saved right
        // after. A first clear with 20 coins gives 25, and a replay gives nothing.
        if(DataManger.isTwentySevenLevelClear())
        {

        }
        else{
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveTwentySevenLevelClear();
 
       
    }
     public void muteBackgroundMusic()
    {
        // Toggle background music
        background_Music.ToggleSound();
        // The icon is refreshed after the toggle so it reflects the new state.
        updateIcon();
    }
    /// <summary>
    /// The icon follows the stored "Muted" key, where 0 or a missing key means music on. Start can
    /// therefore set it before any toggle.
    /// </summary>
    public void updateIcon()
    {
        // Replace the icon with mute icon if mute up, else unmute icon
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
