/*
 * Runs a seven-letter password puzzle level. Keypad buttons write their label text into the first
 * empty of seven input fields, and any change to the seventh field runs a check of the joined
 * letters against "RAINBOW". A correct entry closes the password pad, opens the door, shows the
 * level-clear panel and saves progress. A wrong entry flashes a panel, vibrates and clears every
 * field. Bombs, hints and auto-filled letters spend coins through DataManger, or open the coin
 * panel when the balance is short, while Update handles the back key, taps outside open panels and
 * the coin label.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class level33 : MonoBehaviour
{
    /// <summary>
    /// Looked up in Start with FindObjectOfType and used by muteBackgroundMusic to toggle the
    /// music, so an instance is expected in the scene.
    /// </summary>
    private Dont_kil_background_music background_Music;

    int sceneIndex;
    /// <summary>
    /// Each field holds one entry, in order. CheckEmptyField fills them front to back and
    /// EraseTextInputField clears them back to front, so entries made through these methods stay a
    /// run from field 1 with no gaps.
    /// </summary>
    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    public InputField input_5;
    public InputField input_6;
    public InputField input_7;
    /// <summary>
    /// The Text labels below, not the buttons, supply the value each key enters. BombPressed hides
    /// btn2, btn7 and btn9 to narrow the keypad.
    /// </summary>
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;
    public Text btn1_text, btn2_text, btn3_text, btn4_text,
                btn5_text, btn6_text, btn7_text,
                btn8_text, btn9_text, btn0_text;
    public Text coin_text;
    //value of the last pressed key
    private string inputValue;
    //panel that is currently on the screen
    public GameObject passPopUP_Obj, levelClearObj, PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj;
    //animator to change door color
    public Animator animator;
    //pop up animator
    public Animator passwordPad_animator, pausePad_animator;
    public AudioClip btn_click_audioClip;
    public AudioSource btn_audioSource;

    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;

    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;

    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;


    //background music
    public Button musicToggleButton;
    public Sprite music_on_sprite;
    public Sprite music_off_sprite;

    //Hint
    public GameObject hintSlide,hint2Slide;
    public Animator slidePanel_animator,slidehint2_animator;
    public Button hint_btn1,hint2_btn;
    public Image d_active_img;

    public GameObject active_play_panel;
    public GameObject bomb_deactivate;

    private void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        // Clips are bound once here, so later code only calls Play on each source.
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only field 7 is watched, so the password check runs whenever the last field changes,
        // including when it is cleared. The lambda ignores the new value and ValueChangeCheck
        // reads all seven fields itself.
        input_7.onValueChanged.AddListener(a => { ValueChangeCheck(); });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        // Balance is read from DataManger rather than kept here, so every purchase saves first and
        // then re-reads it.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }
    //bomb_button pressed
    public void BombPressed()
    {
        //check if second button is active and seventh button is active in order to deactivate 
        if (btn2.IsActive() && btn7.IsActive() && DataManger.GetCoins() >= 40 )
        {
            // The first purchase removes keys 2 and 7 together for 40 coins. Once either is gone,
            // the next removes key 9 for 40 and shows bomb_deactivate. With under 40 coins, or
            // nothing left to remove, the coin panel replaces the password pad.
            btn2.gameObject.SetActive(false);
            btn7.gameObject.SetActive(false);
            // Example: 100 coins are saved as 60, and the label is set from the re-read stored
            // value.
            DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn9.IsActive()&&DataManger.GetCoins()>=40)
        {
            btn9.gameObject.SetActive(false);
                DataManger.SaveCoins(DataManger.GetCoins()-40);
                coin_text.text=DataManger.GetCoins().ToString();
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
        // Whatever the label shows is entered, so relabelling a key in the scene changes the
        // letter it types.
        inputValue = btn1_text.text.ToString();
        // When all seven fields are full, CheckEmptyField writes nothing and only the click sound
        // plays.
        CheckEmptyField(inputValue);
        btn_audioSource.Play();

    }
    public void onDoorOpenAnimationFinished()
    {
        // ActivationRoutines also activates this panel on its own timer, so either path can show
        // it.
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

    //to check if input field are empty or not
    public void CheckEmptyField(string check_field)
    {
        //check input_1 fields is empty
        if (input_1.text.ToString().Equals(string.Empty))
        {
            // Fields are tested from 1 to 7 and only the first empty one is written. With fields 1
            // to 3 filled, the value goes into field 4. Writing field 7 fires its listener and so
            // the password check.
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
    }

    public void ValueChangeCheck()
    {

        // An empty field 7 means the entry is incomplete or was just erased or cleared, so no
        // check runs.
        if (input_7.text.ToString().Equals(string.Empty)) { }
        else
        {
            string first_letter = input_1.text.ToString();
            string second_letter = input_2.text.ToString();
            string third_letter = input_3.text.ToString();
            string fourth_letter = input_4.text.ToString();
            string fifth_letter = input_5.text.ToString();
            string sixth_letter = input_6.text.ToString();
            string seventh_letter = input_7.text.ToString();

            // The comparison below is exact and case-sensitive, so "rainbow" or any extra
            // characters in a field fail.
            string passwordConCat = first_letter +
                                    second_letter +
                                    third_letter +
                                    fourth_letter +
                                     fifth_letter +
                                     sixth_letter +
                                     seventh_letter;

            if (passwordConCat == "RAINBOW")
            {

                // The success routine holds the pad for a second before the door opens.
                StartCoroutine(ActivationRoutines());

            }
            else
            {
                // StartCoroutine returns at the routine's first yield, so the sound and vibration
                // start at once, before the wrong-answer panel appears.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }

        }
    }


    private void Update()
    {
        //if we tap back button of device then go to home screen
        //Back button is = Key.Escape
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape leaves for Home at any moment, even while a success or failure routine is
            // still running.
            SceneManager.LoadScene("Home");
        }

        //Hide panel when click outside
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // The label is rewritten every frame from stored coins, so it follows changes made
        // anywhere.
        coin_text.text = DataManger.GetCoins().ToString();
    }
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        // Reloading this scene by name rebuilds its objects, which restores the keypad and empties
        // the fields, while coins and saved states stay in DataManger.
        SceneManager.LoadScene("level33");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen4");
        btn_audioSource.Play();
    }
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level34");
        btn_audioSource.Play();
    }
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    //to erase the text fields
    public void EraseTextInputField()
    {
        // Only the last non-empty field is cleared, checking 7 down to 1. With fields 1 to 4
        // filled, field 4 is emptied, and with all empty nothing changes. Clearing field 7 fires
        // its listener, which returns early on empty.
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
                                if (input_1.text.ToString().Equals(string.Empty)) { }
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

    public void PasswordPopUpAnimation()
    {
        // The trigger names used here and below must match parameters on the pad animators.
        passwordPad_animator.SetTrigger("open_popup");
    }

    public void PasswordPopUpAnimation_close()
    {
        // Any exception from setting the trigger is caught and dropped, so the caller, such as
        // HideIfClickedOutside in Update, carries on.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }
        catch (System.Exception e)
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
        catch (System.Exception e)
        {
            e.Message.ToString();
        }
    }
    public void passwordCloseAnimationCompleted()
    {
        // The pad is deactivated here, once its close animation has finished, not when the close
        // trigger is set.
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
    private void HideIfClickedOutside(GameObject panel)
    {
        // GetMouseButton is true on every frame the button is held, not just the first. The panel
        // must be active and needs a RectTransform, and the point is tested with Camera.main. The
        // password and pause panels close through their animations, while the hint and coin panels
        // are deactivated at once.
        if (Input.GetMouseButton(0) && panel.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
            // Each panel is matched by comparing it with the field it was passed from in Update.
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

    //for hint
    public void Hintbtn()
    {
        // A hint bought earlier is not charged again. Its slide is shown, and once hint 2 is also
        // owned its slide is shown and its button hidden.
        if(DataManger.isThirtythreeLevelHint1Acquire()){
            // An owned hint 1 is shown without any charge.
            hintSlide.gameObject.SetActive(true);

            if(DataManger.isThirtythreeLevelHint2Acquire()){
             hint2Slide.gameObject.SetActive(true);

                hint2_btn.gameObject.SetActive(false);
            }
            else
            {
            }
        }
        else if(DataManger.GetCoins()>=40)
        {
            // Hint 1 costs 40 coins. Its state is saved as 1, so later calls take the free branch
            // above.
            hintSlide.gameObject.SetActive(true);
             DataManger.SaveCoins(DataManger.GetCoins()-40);
                     coin_text.text=DataManger.GetCoins().ToString();
 DataManger.saveThirtythreeLevelHint1State(1);
        }
        else
        {
            // With under 40 coins, the coin panel is shown in place of the hint panel.
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
             
        }
    }
    //for hint 2

    public void Hint2btn(){
        // An owned hint 2 replays its slide for free.
        if(DataManger.isThirtythreeLevelHint2Acquire()){
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }else if(DataManger.GetCoins()>=60){
       // Hint 2 costs 60 coins, and its price does not depend on owning hint 1. Example: 100 coins
       // leave 40.
       slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins()-60);
                    coin_text.text=DataManger.GetCoins().ToString();
DataManger.saveThirtythreeLevelHint2State(1);

                    hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        
        }
    
    }

    //for add hint
    public void AddHintTextInputField()
    {
        // The balance is checked once, and each call fills exactly one field with that position's
        // letter of the answer and charges 40. With all fields full, nothing is written or
        // charged. Letters fill the first empty field whatever the earlier fields hold, so a wrong
        // earlier entry still fails the check.
        if (DataManger.GetCoins() >= 40)
            {
          if (input_1.text.ToString().Equals(string.Empty))
        {
            // Example: with fields 1 and 2 filled, this call skips to field 3 and writes "I".
            input_1.text = "R";

              DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text=DataManger.GetCoins().ToString();

        }
        else if (input_2.text.ToString().Equals(string.Empty))
        {
            input_2.text = "A";

              DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text=DataManger.GetCoins().ToString();
        }
        else if (input_3.text.ToString().Equals(string.Empty))
        {
            input_3.text = "I";

              DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text=DataManger.GetCoins().ToString();
        }
        else if (input_4.text.ToString().Equals(string.Empty))
        {
            input_4.text = "N";

              DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text=DataManger.GetCoins().ToString();
        }
        else if (input_5.text.ToString().Equals(string.Empty))
        {
            input_5.text = "B";

              DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text=DataManger.GetCoins().ToString();
        }
        else if (input_6.text.ToString().Equals(string.Empty))
        {
            input_6.text = "O";

              DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text=DataManger.GetCoins().ToString();
        }
        else if (input_7.text.ToString().Equals(string.Empty))
        {
            // Writing field 7 fires its listener, so the last bought letter also runs the password
            // check.
            input_7.text = "W";

              DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text=DataManger.GetCoins().ToString();
        }
        }
        else
            {
                                // With under 40 coins, the coin panel replaces the password pad.
                                adCoinPanelObj.gameObject.SetActive(true);
                passPopUP_Obj.gameObject.SetActive(false);
            }
    }

   public void ClearFields()
    {
        // Fields are cleared in order from 1 to 7. Clearing field 7 last fires its listener, which
        // sees it empty and returns.
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        input_6.text = string.Empty;
        input_7.text = string.Empty;
    }

    IEnumerator ActivationRoutine()
    {

        // A zero-second wait still yields, so the panel appears on a later frame.
        yield return new WaitForSeconds(0f);
        wrongAnswerPanelObj.SetActive(true);

        // The wrong-answer panel stays up for one second before the entry is wiped.
        yield return new WaitForSeconds(1);
        wrongAnswerPanelObj.SetActive(false);

        ClearFields();
    }

    IEnumerator ActivationRoutines()
    {

        // The sequence runs 1 s before the door opens, 2 s more before the clear panel shows and 1
        // s more before the play panel, about 4 s in all.
        yield return new WaitForSeconds(1);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();

        yield return new WaitForSeconds(2);
        levelClearObj.SetActive(true);

        yield return new WaitForSeconds(1);
        d_active_img.enabled=false;
        active_play_panel.SetActive(true);
        
        // Level 34 is saved on every success, including replays.
        DataManger.SaveCurrentLevel(34);
             // Coins are paid only if this level was not yet marked clear. Example: 20 becomes 25
             // on the first clear. The mark is saved just after, so replays pay nothing.
             if(DataManger.isThirtythreeLevelClear()){

            }
            else
            {
                  DataManger.SaveCoins(DataManger.GetCoins() + 5);
             coin_text.text=DataManger.GetCoins().ToString();

            }
             DataManger.saveThirtythreeLevelClear();
    }


    public void muteBackgroundMusic()
    {
        // The icon is updated after the toggle, so it shows the "Muted" preference as it stands
        // once ToggleSound returns.
        background_Music.ToggleSound();
        updateIcon();
    }

    public void updateIcon()
    {
        // A missing "Muted" key reads as 0, so the default icon is music on.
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
