/*
 * Runs a nine-letter password puzzle level in Unity: keypad buttons write their label text into
 * the next empty field, an erase button clears the last filled one, and filling the ninth field
 * checks the joined letters. A correct entry opens the door, shows the level-clear panel, records
 * progress and gives a first-clear coin reward. A wrong entry shows a wrong-answer panel for one
 * second, vibrates and clears all fields. Coins stored through DataManger pay for a bomb that
 * hides one key, two hint slides and letter-by-letter hints. Popups close when the mouse is held
 * down outside them, checked every frame in Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class level30 : MonoBehaviour

{
    /// <summary>
    /// Found in Start with FindObjectOfType; muteBackgroundMusic calls ToggleSound on it.
    /// </summary>
    private Dont_kil_background_music background_Music;

    private int sceneIndex;

    /// <summary>
    /// The nine slots are filled strictly from input_1 to input_9, so at any time the filled fields
    /// form a prefix and the empty ones a suffix; both CheckEmptyField and EraseTextInputField rely
    /// on that order.
    /// </summary>
    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    public InputField input_5;
    public InputField input_6;
    public InputField input_7;
    public InputField input_8;
    public InputField input_9;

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
    /// The label of each key is the text that key writes into a slot, so changing a label changes
    /// what the key types.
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
    /// Holds the label text of the last key pressed, just long enough to pass it to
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

    public Image d_active_img;
    public GameObject active_play_panel;

    /// <summary>
    /// Shown when the bomb is bought, after btn8 has been hidden.
    /// </summary>
    public GameObject bomb_deactivate;



    private void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only the last slot is watched, so the password check runs once per change of input_9,
        // whether a key, a letter hint, an erase or ClearFields made that change.
        input_9.onValueChanged.AddListener(delegate { ValueChangeCheck(); });

        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        // Update refreshes the coin text every frame as well, so this only sets the first frame.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }


    /// <summary>
    /// Spends 40 coins to hide the btn8 key.
    /// </summary>
    public void BombPressed()
    {
        // With 40 coins and btn8 still visible the purchase goes ahead; with exactly 40 the
        // balance drops to 0.
        if (btn8.IsActive() && DataManger.GetCoins()>= 40)
        {
            btn8.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text = DataManger.GetCoins().ToString();

            bomb_deactivate.SetActive(true);
        }
        else
        {
            // Reached when btn8 is already hidden or coins are below 40; it swaps the password
            // popup for the coin offer panel.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }

   
    /// <summary>
    /// The label is written into a slot before the click sound plays, so when this fills input_9
    /// the password check and its coroutine have already started by the time the sound begins.
    /// </summary>
    public void ButtonOneClick()
    {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    /// <summary>
    /// Shows the same level-clear panel that ActivationRoutines turns on, and plays the clear
    /// sound.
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
    /// Writes the text into the first empty slot, scanning input_1 to input_9; when all nine are
    /// full the key press is ignored.
    /// </summary>
    public void CheckEmptyField(string check_field)
    {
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
        else if (input_8.text.ToString().Equals(string.Empty))
        {
            input_8.text = check_field;
        }
        else if (input_9.text.ToString().Equals(string.Empty))
        {
            input_9.text  = check_field;
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Called through the input_9 listener, so it runs whenever the last slot changes, including
    /// when it is emptied.
    /// </summary>
    public void ValueChangeCheck()
    {
        // An empty input_9 means the entry is incomplete; this early return also stops the
        // clearing done by ClearFields or EraseTextInputField from being checked as an answer.
        if (input_9.text.ToString().Equals(string.Empty))
        {
            return;
        }
        else
        {
            var first_digit = input_1.text.ToString();
            var second_digit = input_2.text.ToString();
            var third_digit = input_3.text.ToString();
            var fourth_digit = input_4.text.ToString();
            var fifth_digit = input_5.text.ToString();
            var sixth_digit = input_6.text.ToString();
            var seventh_digit = input_7.text.ToString();
            var eighth_digit = input_8.text.ToString();
            var nine_digit = input_9.text.ToString();

            // The nine slot texts are joined with no separator and compared case-sensitively; for
            // example slots S,U,N,F,L,O,W,E,R give the matching string, while a lowercase letter
            // anywhere fails.
            string password = first_digit + second_digit + third_digit + fourth_digit + fifth_digit + sixth_digit + seventh_digit + eighth_digit + nine_digit;
            if (password == "SUNFLOWER")
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // The wrong-answer coroutine clears all fields after one second, and emptying
                // input_9 then calls this method again, which returns at the empty check.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
    }

    private void Update()
    {
        // Escape leaves the level for the Home scene at once, skipping the click sound.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");

        }
        // Each open panel is tested against the held mouse button every frame.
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
    /// <summary>
    /// Reloads this level's scene, which resets every field and panel to its scene state.
    /// </summary>
    public void CurrentScreen()
    {
        SceneManager.LoadScene("level30");
        btn_audioSource.Play();



    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen4");
        btn_audioSource.Play();


    }
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level31");
        btn_audioSource.Play();


    }


    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Clears only the last filled slot, searching from input_9 back to input_1; with every slot
    /// empty it does nothing. Example: with input_1 to input_4 filled, one call empties input_4 and
    /// the next empties input_3.
    /// </summary>
    public void EraseTextInputField()
    {
        if (input_9.text.ToString().Equals(string.Empty))
        {
            if (input_8.text.ToString().Equals(string.Empty))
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
            else
            {
                input_8.text = string.Empty;
            }
        }
        else
        {
            // Emptying input_9 fires its change listener, which returns early because the field is
            // now empty.
            input_9.text = string.Empty;
        }
    }

    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }

    /// <summary>
    /// Any exception from setting the trigger is caught and its message discarded, so a failed
    /// close leaves the popup open without interrupting the caller.
    /// </summary>
    public void PasswordPopUpAnimation_close()
    {
        try
        {
            passwordPad_animator.SetTrigger("close_popup");
        }
        catch(System.Exception e)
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
    /// <summary>
    /// Deactivates the password popup after its close animation; PasswordPopUpAnimation_close only
    /// sets the trigger and does not hide the object itself.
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
    /// Closes a panel when the left mouse button is held while the pointer is outside the panel's
    /// RectTransform, tested in screen space against Camera.main.
    /// </summary>
    void HideIfClickedOutside(GameObject panel)
    {
        // Input.GetMouseButton is true on every frame the button stays down, so this can run on
        // several frames in a row for one click.
        if (Input.GetMouseButton(0) && panel.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))

        {
            // The password and pause panels close through their animators and are hidden by the
            // completion methods, while the hint and coin panels are switched off immediately.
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
    /// Opens the first hint slide, charging 40 coins only the first time; the saved hint state lets
    /// later visits show it for free.
    /// </summary>
    public void Hintbtn()
    {

        if (DataManger.isThirtyLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);

            // When the second hint was also bought before, its slide is shown directly and its buy
            // button hidden.
            if (DataManger.isThirtyLevelHint2Acquire())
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
            // Buying the first hint needs at least 40 coins; the coins are deducted and the hint
            // marked as owned in one step, so a later call takes the free branch.
            if (DataManger.GetCoins() >= 40)
            {
                hintSlide.gameObject.SetActive(true);

                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
                DataManger.saveThirtyLevelHint1State(1);
            }
            else
            {
                adCoinPanelObj.gameObject.SetActive(true);
                hintPanelObj.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Opens the second hint slide through its animator trigger, charging 60 coins unless the hint
    /// is already owned; the buy button is hidden either way once the slide opens.
    /// </summary>
    public void Hint2btn()
    {
        if (DataManger.isThirtyLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirtyLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);

        }
        else
        {
            // Too few coins swaps the hint panel for the coin offer panel.
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Spends 40 coins to place the correct letter of the answer into the first empty slot; for
    /// example, with input_1 and input_2 filled it writes N into input_3, whatever letters the
    /// first two slots hold.
    /// </summary>
    public void AddHintTextInputField()
    {
        // Coins are checked before the slots, so with all nine slots full and 40 or more coins
        // nothing happens and no coins are taken.
        if (DataManger.GetCoins() >= 40)
        {

            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "S";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "U";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "N";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "F";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "L";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "O";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty))
            {
                input_7.text = "W";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_8.text.ToString().Equals(string.Empty))
            {
                input_8.text = "E";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_9.text.ToString().Equals(string.Empty))
            {
                // Filling the last slot fires the input_9 listener, so a final letter hint runs
                // the password check straight away.
                input_9.text = "R";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else
            {
                return;
            }
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// input_9 is emptied last, and its change listener sees an empty field and returns.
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
        input_8.text = string.Empty;
        input_9.text = string.Empty;

    }
    /// <summary>
    /// Shows the wrong-answer panel, hides it after one second, then clears all nine slots so the
    /// player starts over.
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
    /// Plays the level-clear sequence with fixed delays: one second, then close the popup, open the
    /// door and play its sound; two seconds later show the level-clear panel; one more second, then
    /// enable the play panel and save progress.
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

        // The saved current level becomes 31, the scene that MoveToNextLevel loads.
        DataManger.SaveCurrentLevel(31);

        // The 5-coin reward is only given while the level is not yet marked clear; the mark is set
        // just after, so replays do not pay again.
        if (DataManger.isThirtyLevelClear())
        {
            
        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }

        DataManger.saveThirtyLevelClear();


    }
    /// <summary>
    /// updateIcon runs after ToggleSound so the icon shows whatever the Muted preference holds once
    /// the toggle has run.
    /// </summary>
    public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        updateIcon();

    }
    /// <summary>
    /// Reads the Muted preference, treating a missing key as 0; 0 shows the music-on sprite and any
    /// other value the music-off sprite.
    /// </summary>
    public void updateIcon()
	{
        if (PlayerPrefs.GetInt("Muted",0) == 0)
		{
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }
		else
		{
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;
        }
	}

}
