/*
 * Runs one eight-letter password puzzle level in Unity. The pad buttons write their label text
 * into eight input fields in order, and filling the last field joins all eight and compares the
 * result with the answer. A correct entry plays a door-opening sequence, unlocks the next level
 * and pays a one-time reward. A wrong entry flashes a panel, vibrates and clears the fields. Coins
 * stored through DataManger pay for removing pad buttons, buying hint slides and revealing answer
 * letters, and any purchase the player can't afford opens the ad-coin panel instead. Each frame
 * the script also refreshes the coin label, handles Escape, and closes open panels when the
 * pointer is pressed outside them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class level43 : MonoBehaviour
{



    Dont_kil_background_music background_Music;
    int sceneIndex;
    /// <summary>
    /// The slots fill from left to right. Only input_8 has a change listener, so the answer is
    /// checked only when the eighth slot gets its text.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4, input_5, input_6, input_7, input_8;
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;
    /// <summary>
    /// The click handlers write each button's label text into the slot, not a fixed digit, so the
    /// labels decide which characters can be entered.
    /// </summary>
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text;
    public Text coin_text;

    string inputValue;
    public GameObject passPopUP_Obj, levelClearObj, PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj;


    public Animator animator, passwordPad_animator, pausePad_animator;


    //Audio files 

    public AudioClip btn_click_audioClip, door_audio_clip, level_clear_audioClip, wrong_answer_audioClip;
    public AudioSource btn_audioSource, door_audio_source, level_clear_audioSource, wrong_answer_audioSource;


    //Background music 

    [SerializeField] public Button musicToggleButton;
    [SerializeField] public Sprite music_on_sprite, music_off_sprite;

    private void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();


        // Assigning audio clip //

        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // The listener ignores the value it is passed and rereads all eight fields. It also fires
        // when input_8 is cleared, and ValueChangeCheck filters that case out with its empty
        // check.
        input_8.onValueChanged.AddListener(a => { ValueChangeCheck(); });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        coin_text.text = DataManger.GetCoins().ToString();
    }

    private void SubmitName(String arg0)
    {

        Debug.Log(arg0);
    }


    // Solving puzzle //

    //Variables for hint panel


    public GameObject hintSlide, hint2Slide;
    public Animator slidePanel_animator, slidehint2_animator;
    public Button hint_btn1, hint2_btn;

    /// <summary>
    /// Removes pad buttons for 40 coins per press, in a fixed order. Starting from 100 coins, the
    /// first press hides btn4 and btn7 and leaves 60. The second hides btn0, shows bomb_deactivate
    /// and leaves 20. The third opens the ad-coin panel.
    /// </summary>
    public void BombPressed()
    {

        // IsActive is false once a button's object is deactivated, so the pair branch can run only
        // once. Later presses fall through to the btn0 branch.
        if (btn4.IsActive() && btn7.IsActive() && (DataManger.GetCoins() >= 40))
        {

            btn4.gameObject.SetActive(false);
            btn7.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();



        }
        else if (btn0.IsActive() && DataManger.GetCoins() >= 40)
        {

            btn0.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            bomb_deactivate.SetActive(true);

        }
        else
        {

            // Reached when both removals are already done or the player has fewer than 40 coins.
            // In both cases the password popup is swapped for the ad-coin panel.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);

        }

    }

    /// <summary>
    /// Each digit handler copies its button's label into the first empty slot and then plays the
    /// click sound. The sound plays even when all eight slots are full and nothing is written.
    /// </summary>
    public void ButtonOneClick()
    {

        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    
      

    }


    /// <summary>
    /// Shows the level-clear panel and plays its sound. ActivationRoutines also activates
    /// levelClearObj on its own timing.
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

        inputValue =btn8_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    public void ButtonNineClick()
    {

        inputValue =btn9_text.text.ToString();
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
    /// Writes into the first empty slot, checked from input_1 to input_8. If slots 1 to 3 hold
    /// text, the character goes into input_4. If all eight are filled, the character is dropped
    /// without notice.
    /// </summary>
    public void CheckEmptyField(String check_field)
    {

        if (input_1.text.ToString().Equals(String.Empty))
        {

            input_1.text = check_field;

        }
        else if (input_2.text.ToString().Equals(String.Empty))
        {

            input_2.text = check_field;

        }
        else if (input_3.text.ToString().Equals(String.Empty))
        {

            input_3.text = check_field;

        }
        else if (input_4.text.ToString().Equals(String.Empty))
        {

            input_4.text = check_field;

        }
        else if (input_5.text.ToString().Equals(String.Empty))
        {

            input_5.text = check_field;

        }
        else if (input_6.text.ToString().Equals(String.Empty))
        {

            input_6.text = check_field;

        }
        else if (input_7.text.ToString().Equals(String.Empty))
        {

            input_7.text = check_field;

        }
        else if (input_8.text.ToString().Equals(String.Empty))
        {

            input_8.text = check_field;

        }




    }


    public void ValueChangeCheck()
    {


        // An empty input_8 means the entry is incomplete, for example right after ClearFields or
        // EraseTextInputField. Nothing is checked then.
        if (input_8.text.ToString().Equals(String.Empty))
        {


        }
        else
        {
            var field_1 = input_1.text.ToString();
            var field_2 = input_2.text.ToString();
            var field_3 = input_3.text.ToString();
            var field_4 = input_4.text.ToString();
            var field_5 = input_5.text.ToString();
            var field_6 = input_6.text.ToString();
            var field_7 = input_7.text.ToString();
            var field_8 = input_8.text.ToString();

            // Joins the eight slots in order. Each slot normally holds one character, so a full
            // entry is eight characters long.
            var password = field_1 + field_2 + field_3 + field_4 + field_5 + field_6 + field_7 + field_8;

            // The comparison is exact and case-sensitive. "PENDRIVE" passes, while "pendrive" or
            // any other text takes the wrong-answer branch.
            if ("PENDRIVE".Equals(password))
            {
                StartCoroutine(this.ActivationRoutines());

            }

            else
            {
                // The feedback coroutine clears all fields after one second, so the player starts
                // the next attempt from an empty row.
                StartCoroutine(this.ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();

            }

        }

    }

    void Update()
    {


        // Escape, which is the Android back key, leaves the level for the Home scene from any
        // state.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            SceneManager.LoadScene("Home");

        }

        // Each of the four panels is tested every frame. A press outside a panel closes it, and
        // panels that are inactive are skipped.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);

        // Refreshing the label every frame keeps it in step with coin changes made anywhere,
        // including the reward paid inside ActivationRoutines.
        coin_text.text = DataManger.GetCoins().ToString();

       

    }

    public void Home()


    {

        SceneManager.LoadScene("Home");
        btn_audioSource.Play();

    }

    /// <summary>
    /// Reloads this level's own scene by name, which starts the puzzle over with empty fields.
    /// </summary>
    public void CurrentScreen()
    {

        SceneManager.LoadScene("level43");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {

        SceneManager.LoadScene("levelScreen5");
        btn_audioSource.Play();

    }

    public void MoveToNextLevel()
    {


        SceneManager.LoadScene("level44");
        btn_audioSource.Play();


    }

    public void BtnClickSound()
    {

        btn_audioSource.Play();

    }
    /// <summary>
    /// Clears the last filled slot, scanning from input_8 back to input_1. If slots 1 to 5 hold
    /// text, input_5 is emptied. If every slot is empty, nothing changes.
    /// </summary>
    public void EraseTextInputField()
    {

        if (input_8.text.ToString().Equals(String.Empty))
        {

            if (input_7.text.ToString().Equals(String.Empty))
            {

                if (input_6.text.ToString().Equals(String.Empty))
                {

                    if (input_5.text.ToString().Equals(String.Empty))
                    {

                        if (input_4.text.ToString().Equals(String.Empty))
                        {

                            if (input_3.text.ToString().Equals(String.Empty))
                            {

                                if (input_2.text.ToString().Equals(String.Empty))
                                {

                                    if (input_1.text.ToString().Equals(String.Empty))
                                    {
                                        
                                    }
                                    else
                                    {
                                        input_1.text = String.Empty;
                                    }
                                
                                
                                }
                                else
                                {

                                    input_2.text = String.Empty;

                                }
                            
                            }
                            else
                            {
                                input_3.text = String.Empty;
                            }
                        
                        }
                        else
                        {
                            input_4.text = String.Empty;
                        }
                    
                    
                    }
                    else
                    {
                        input_5.text = String.Empty;
                    }

                }
                else {
                    input_6.text = String.Empty;
                    
                }



            }
            else
            {
                input_7.text = String.Empty;
            }
        }
        else
        {
            // Clearing input_8 fires its change listener, but ValueChangeCheck returns at once on
            // the empty value.
            input_8.text =String.Empty ;
        }


    }


    public void PasswordPopUpAnimation()
    {

        passwordPad_animator.SetTrigger("open_popup");

    }

    /// <summary>
    /// Only sets the close trigger. The popup object stays active until
    /// passwordCloseAnimationCompleted deactivates it.
    /// </summary>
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

    /// <summary>
    /// Same pattern as the password popup: the pause panel stays active until
    /// pauseCloseAnimationCompleted runs.
    /// </summary>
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
    /// GetMouseButton stays true for as long as the button is held. A held press outside a panel
    /// therefore repeats the close step on every frame until the panel becomes inactive.
    /// </summary>
    void HideIfClickedOutside(GameObject panel)
    {


        if (Input.GetMouseButton(0) && panel.activeSelf &&
                !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {

            // The password and pause panels close through their animators. The hint and ad-coin
            // panels are simply deactivated.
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
    /// The first hint costs 40 coins once. When its saved flag is set, the slide opens again for
    /// free, and a second hint that is already bought is shown at the same time with its buy button
    /// hidden.
    /// </summary>
    public void Hintbtn()
    {


        if (DataManger.isFourtythreeLevelHint1Acquire())
        {

            hintSlide.gameObject.SetActive(true);
            if (DataManger.isFourtythreeLevelHint2Acquire())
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
                // Saving the flag right after charging means later presses take the free branch
                // above, so the 40 coins are charged only once.
                DataManger.saveFourtythreeLevelHint1State(1);

            }
            else
            {

                // When the player lacks the coins, the ad-coin panel replaces the hint panel and
                // no flag is saved.
                adCoinPanelObj.gameObject.SetActive(true);
                hintPanelObj.SetActive(false);
            }

        }


    }

    /// <summary>
    /// Hint 2 costs 60 coins once; with its saved flag it opens its slide again for nothing.
    /// hint2_btn is hidden here and in Hintbtn.
    /// </summary>
    public void Hint2btn()
    {

        if (DataManger.isFourtythreeLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {

            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveFourtythreeLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);


        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }


    /// <summary>
    /// Reveals the answer letter for the first empty slot for 40 coins per letter. The letters are
    /// P, E, N, D, R, I, V, E for slots 1 to 8.
    /// </summary>
    public void AddHintTextInputField()
    {


        if (DataManger.GetCoins() >= 40)
        {

            // The letter goes by slot position, not by what earlier slots hold. With "X" in slot
            // 1, a purchase writes "E" into slot 2, and the entry stays wrong. If every slot is
            // full, no letter is written and no coins are charged.
            if (input_1.text.ToString().Equals(String.Empty))
            {

                input_1.text = "P";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(String.Empty))
            {

                input_2.text = "E";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }
            else if (input_3.text.ToString().Equals(String.Empty))
            {

                input_3.text = "N";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }
            else if (input_4.text.ToString().Equals(String.Empty))
            {

                input_4.text = "D";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }
            else if (input_5.text.ToString().Equals(String.Empty))
            {

                input_5.text = "R";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }
            else if (input_6.text.ToString().Equals(String.Empty))
            {

                input_6.text = "I";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }
            else if (input_7.text.ToString().Equals(String.Empty))
            {

                input_7.text = "V";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }
            else if (input_8.text.ToString().Equals(String.Empty))
            {

                // Filling input_8 fires its listener, so a revealed last letter triggers the
                // answer check at once.
                input_8.text = "E";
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


    /// <summary>
    /// Clearing input_8 here fires its listener, which returns on the empty value, so clearing
    /// never starts a new check.
    /// </summary>
    public void ClearFields()

    {

        input_1.text = String.Empty;
        input_2.text = String.Empty;
        input_3.text = String.Empty;
        input_4.text = String.Empty;
        input_5.text = String.Empty;
        input_6.text = String.Empty;
        input_7.text = String.Empty;
        input_8.text = String.Empty;
        


    }


    /// <summary>
    /// Wrong-answer feedback: the panel shows for one second, then every slot is emptied.
    /// </summary>
    IEnumerator ActivationRoutine()
    {
        // A zero-second wait still suspends the coroutine until a later frame before the panel
        // appears.
        yield return new WaitForSeconds(0);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1);
        wrongAnswerPanelObj.SetActive(false);
        this.ClearFields();

    }

    
    /// <summary>
    /// Success sequence: after a one-second pause, the popup closes and the door animation and
    /// sound start. After two more seconds the level-clear panel appears, and one second later the
    /// play panel is unlocked and progress is saved.
    /// </summary>
    IEnumerator ActivationRoutines()
    {
        yield return new WaitForSeconds(1);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();

        // Wait to open Door //


        yield return new WaitForSeconds(2);

      
        

        // wait to start animation //

        levelClearObj.SetActive(true);

        yield return new WaitForSeconds(1);

        // Unlock next level //
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);

        // Saves 44 as the current level, which is the level MoveToNextLevel loads.
        DataManger.SaveCurrentLevel(44);

        // The clear flag is read before saveFourtythreeLevelClear sets it, so the 5-coin reward is
        // paid only the first time the level is solved. On replays the player gets no coins.
        if (DataManger.isFourtythreeLevelClear())
        {
        }
        else
        {

            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text =DataManger.GetCoins().ToString();

        }

        DataManger.saveFourtythreeLevelClear();

    }


    /// <summary>
    /// Toggles the music on the object found at Start, then redraws the icon from the stored
    /// preference.
    /// </summary>
    public void muteBackgroundMusic()
    {

        background_Music.ToggleSound();
        updateIcon();

    }
    public void updateIcon()
    {

        // A missing "Muted" key counts as 0 and shows the music-on sprite. Any other stored value
        // shows the off sprite.
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {

            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }
        else
        {
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;

        }




    }

    /// <summary>
    /// Turned off when the level is solved, in the same step that activates active_play_panel.
    /// </summary>
    public Image d_active_img;
    /// <summary>
    /// bomb_deactivate is shown by the second BombPressed purchase, the one that removes btn0.
    /// </summary>
    public GameObject active_play_panel,bomb_deactivate;


}
