/*
 * Runs a seven-letter password puzzle level. Keypad buttons copy their label text into the first
 * empty of seven input fields. When the seventh field changes to a non-empty value, the seven
 * texts are joined and compared with the answer. A match starts a timed coroutine that opens the
 * door, shows the level-clear panel, saves progress and pays a first-clear reward; a mismatch
 * flashes a wrong-answer panel and clears every field. Coins held by DataManger pay for bombs that
 * hide button pairs, single-letter fills and two hint slides whose purchase is saved. Update
 * closes popups on a click outside them and refreshes the coin label every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class level31 : MonoBehaviour
{

    /// <summary>
    /// Found in Start and used by muteBackgroundMusic to toggle music that lives outside this
    /// scene.
    /// </summary>
    private Dont_kil_background_music background_Music;
    private int sceneIndex;

    /// <summary>
    /// The seven answer slots, filled left to right by CheckEmptyField and AddHintTextInputField
    /// and emptied right to left by EraseTextInputField.
    /// </summary>
    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    public InputField input_5;
    public InputField input_6;
    public InputField input_7;

    /// <summary>
    /// Keypad buttons; BombPressed hides btn0/btn6 and then btn2/btn7, so those pairs can be
    /// removed from play.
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
    /// Each keypad click reads its letter from the matching label, so the label text, not the
    /// button, decides what is typed.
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
    /// Holds the letter of the last keypad click; it is only passed straight on to CheckEmptyField.
    /// </summary>
    private string inputValue;

   
    /// <summary>
    /// Panels closed by HideIfClickedOutside; the password and pause panels close through animator
    /// triggers, while the hint and ad-coin panels are deactivated at once.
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

    public GameObject hintSlide;

    public GameObject hint2Slide;
    public Animator slidePanel_animator;
    public Animator slidehint2_animator;
    public Button hint_btn1;
    public Button hint2_btn;

    /// <summary>
    /// Hidden and replaced by active_play_panel one second after the level-clear panel appears.
    /// </summary>
    public Image d_active_img;
    public GameObject active_play_panel;
    public GameObject bomb_deactivate;

    
    void Start()
    {
        // Each clip is assigned to its source up front, so later bare Play() calls play the
        // intended sound.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        btn_audioSource.clip = btn_click_audioClip;

        door_audio_source.clip = door_audio_clip;

        level_clear_audioSource.clip = level_clear_audioClip;

        wrong_answer_audioSource.clip = wrong_answer_audioClip;


       

        

        // Only the last field is watched, so the answer is checked once, when the seventh
        // character lands, since all fill paths fill left to right.
        input_7.onValueChanged.AddListener(value => {
            ValueChangeCheck();
        });


        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        // Shows the saved balance at once; Update keeps rewriting it every frame after this.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    /// <summary>
    /// Each press charges 40 coins and hides one pair: btn0 and btn6 first, then btn2 and btn7 on a
    /// later press, which also shows bomb_deactivate. Once both pairs are hidden, or when coins are
    /// below 40, it opens the ad-coin panel and hides the password popup instead. Example: with 90
    /// coins, two presses leave 10 and hide four buttons; a third press opens the ad panel.
    /// </summary>
    public void BombPressed()
    {
        if (btn0.IsActive() && btn6.IsActive() && DataManger.GetCoins()>= 40)
        {
            btn0.gameObject.SetActive(false);
            btn6.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();

        }
        else if (btn2.IsActive() && btn7.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn2.gameObject.SetActive(false);
            btn7.gameObject.SetActive(false);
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


    public void ButtonOneClick(){
        
        // Every digit handler follows this pattern: take the label text, place it in the next
        // empty slot, then play the click sound.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);

        btn_audioSource.Play();

    }

    /// <summary>
    /// Shows the level-clear panel and plays its sound. ActivationRoutines also activates the same
    /// panel on its own timer.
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
    /// Writes the value into the first empty slot, checked in order 1 to 7. When all seven are
    /// full, the click is ignored. Filling slot 7 fires its onValueChanged listener, which runs
    /// ValueChangeCheck.
    /// </summary>
    public void CheckEmptyField(string check_field){

        if (input_1.text.ToString().Equals(string.Empty))
        {
           
            input_1.text = check_field;
 

        }
        else if(input_2.text.ToString().Equals(string.Empty))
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
        else
        {

        }
    }


    /// <summary>
    /// Does nothing while slot 7 is empty, so clearing that slot by erase or ClearFields also fires
    /// the listener without effect.
    /// </summary>
    public void ValueChangeCheck() {


        if (input_7.text.ToString().Equals(string.Empty))
        {
          
        }
        else { 
      
            //"PAYROLL"
            string field1 = input_1.text.ToString();
            string field2 = input_2.text.ToString();
            string field3 = input_3.text.ToString();
            string field4 = input_4.text.ToString();
            string field5 = input_5.text.ToString();
            string field6 = input_6.text.ToString();
            string field7 = input_7.text.ToString();


            // The comparison is an exact, case-sensitive string match. Example: slots P, A, Y, R,
            // O, L, L join to "PAYROLL" and pass, while a lowercase letter or a letter in the
            // wrong slot fails.
            string compare_value = field1 + field2 + field3 + field4 + field5 + field6 + field7;

            if (compare_value == "PAYROLL")
            {
                StartCoroutine(ActivationRoutines());

            }
            else
            {
                // The sound and vibration happen at once, while the coroutine shows the
                // wrong-answer panel for one second and then empties every slot.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();

                Handheld.Vibrate();
            }
            }
        }

   
    private void Update()
    {
        // Escape, which is the Android back button, leaves straight to the Home scene from any
        // state.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }

        // Runs every frame while the left button is held, so a drag that starts outside an open
        // panel closes it too.
        HideIfClickedOutside(passPopUP_Obj);

        HideIfClickedOutside(PausePanelObj);

        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);

        // Rewritten each frame, so the coin label matches DataManger even after changes made
        // outside this class.
        coin_text.text = DataManger.GetCoins().ToString();


    }

    // Level Buttons Code


    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    

    public void CurrentScreen()
    {
        // Reloads this level by name, which resets every slot and panel to its scene state.
        SceneManager.LoadScene("level31");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen4");
        btn_audioSource.Play();
    }
    public void MoveToNextLevel()
    {
        // Goes to level32, matching the level number saved by ActivationRoutines.
        SceneManager.LoadScene("level32");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }



    /// <summary>
    /// Clears only the rightmost non-empty slot, like a backspace, checking from slot 7 down to
    /// slot 1. If all slots are empty it does nothing. Example: with P, A, Y filled, one call
    /// empties slot 3.
    /// </summary>
    public void EraseTextInputField()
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
                                    //string empty condition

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

    public void PasswordPopUpAnimation() {
        passwordPad_animator.SetTrigger("open_popup");
    }

    /// <summary>
    /// Only fires the closing trigger. The panel stays active, and is still seen by
    /// HideIfClickedOutside, until passwordCloseAnimationCompleted deactivates it. Any exception
    /// from SetTrigger is caught and discarded here.
    /// </summary>
    public void PasswordPopUpAnimation_close()
    {

        try {

            passwordPad_animator.SetTrigger("close_popup");
        }
        catch (System.Exception e)
        {
            e.Message.ToString();
        }
    }




    /// <summary>
    /// Same two-step close as the password popup, finished by pauseCloseAnimationCompleted.
    /// </summary>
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

    public void passwordCloseAnimationCompleted() {
        passPopUP_Obj.gameObject.SetActive(false);
    }

    public void pauseCloseAnimationCompleted()
    {
        PausePanelObj.gameObject.SetActive(false);
    }

    public void OpenPausePanelAnimation() {
        pausePad_animator.SetTrigger("open_pause");
    }

    /// <summary>
    /// Acts only while the left mouse button is down, the panel is active, and the pointer lies
    /// outside the panel's RectTransform as seen through Camera.main. Panels other than the four
    /// compared below are left alone.
    /// </summary>
    void HideIfClickedOutside(GameObject panel) {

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
    /// The first hint is paid for once: if its saved flag is set, the slide opens free, and the
    /// second slide is also shown with its buy button hidden when that hint is owned too. Otherwise
    /// 40 coins are charged and the flag is saved. Example: 100 coins become 60. Below 40 coins,
    /// the ad-coin panel replaces the hint panel.
    /// </summary>
    public void Hintbtn()
    {
        if(DataManger.isThirtyoneLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if(DataManger.isThirtyoneLevelHint2Acquire())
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
                  if (DataManger.GetCoins() >= 40)
                  {
                      hintSlide.gameObject.SetActive(true);
                      DataManger.SaveCoins(DataManger.GetCoins() - 40);
                      coin_text.text = DataManger.GetCoins().ToString();
                      DataManger.saveThirtyoneLevelHint1State(1);
                }
                else
                {
                    adCoinPanelObj.gameObject.SetActive(true);
                    hintPanelObj.SetActive(false);
                }
        }
      

    }

    /// <summary>
    /// The second hint costs 60 coins, charged only before its flag is saved. Each success path
    /// hides hint2_btn after opening the slide.
    /// </summary>
    public void Hint2btn()
    {
        if(DataManger.isThirtyoneLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if(DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirtyoneLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);

        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }

    }



    /// <summary>
    /// Reveals the correct letter for the first empty slot, following the answer's letters, at 40
    /// coins per letter. When all slots are full, nothing is charged. Example: 85 coins pay for two
    /// letters and leave 5. Filling slot 7 this way also runs ValueChangeCheck, which passes only
    /// if the earlier slots are correct.
    /// </summary>
    public void AddHintTextInputField()
    {

        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "P";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if(input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "A";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "Y";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "R";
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
                input_6.text = "L";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty))
            {
                input_7.text = "L";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else
            {

            }
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }






     }



    /// <summary>
    /// Emptying input_7 fires its listener, but ValueChangeCheck ignores an empty last slot.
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
    /// Wrong-answer sequence: the panel shows at once, then one second later it hides and every
    /// slot is cleared.
    /// </summary>
    IEnumerator ActivationRoutine() {

        yield return new WaitForSeconds(0.0f);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();

    }

    /// <summary>
    /// Success timeline: after one second the popup hides and the door trigger and sound start; two
    /// seconds later the level-clear panel shows; one second after that the play panel replaces
    /// d_active_img and progress is saved.
    /// </summary>
    IEnumerator ActivationRoutines() {

        yield return new WaitForSeconds(1.0f);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();

  
        


        //level clear
        yield return new WaitForSeconds(2.0f);
        levelClearObj.SetActive(true);


        yield return new WaitForSeconds(1.0f);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true); 

        DataManger.SaveCurrentLevel(32);

        // The 5-coin reward is paid only on the first clear, because the clear flag is saved after
        // this check and is already set on replays.
        if (DataManger.isThirtyoneLevelClear())
        {
            //do nothing
        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
       

        DataManger.saveThirtyoneLevelClear();



    }


    public void muteBackgroundMusic() {

        // Refreshing right after the toggle makes the icon show the stored Muted value as it
        // stands once ToggleSound returns.
        background_Music.ToggleSound();
        updateIcon();


    }

    public void updateIcon() {

        // A missing "Muted" key reads as 0, so the music-on sprite is shown by default.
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
