/*
 * Runs one six-letter password level. Keypad presses fill six input fields from left to right.
 * When the sixth field gets a value, the joined letters are compared with "LAPTOP". A match starts
 * a timed door-opening and level-clear sequence that saves progress and pays a first-clear reward.
 * A mismatch shows the wrong-answer panel for one second and then empties the fields. Coins are
 * read and written through DataManger and spent on a bomb, two hints and letter reveals; having
 * too few coins opens the ad-coin panel instead. Each frame, Update polls for Escape and for
 * clicks outside open panels, and refreshes the coin label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class level36 : MonoBehaviour
{
    /// <summary>
    /// Found by type in Start; muteBackgroundMusic toggles sound through it.
    /// </summary>
    private Dont_kil_background_music background_Music;

    private int sceneIndex;

    /// <summary>
    /// The fields are filled in order 1 to 6 by CheckEmptyField and AddHintTextInputField and
    /// emptied in reverse by EraseTextInputField; changes to input_6 alone drive the answer check.
    /// </summary>
    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    public InputField input_5;
    public InputField input_6;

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
    /// A key's label is the exact string written into the next empty field, so these labels decide
    /// what gets typed.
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
    /// Holds the label of the key pressed last; it is only passed on to CheckEmptyField.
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

    public GameObject bomb_deactivate;

    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();

        btn_audioSource.clip = btn_click_audioClip;

        door_audio_source.clip = door_audio_clip;

        level_clear_audioSource.clip = level_clear_audioClip;

        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only the last field is watched, so checking happens whenever input_6 changes, including
        // when it is erased or cleared.
        input_6.onValueChanged.AddListener(delegate { ValueChangeCheck(); });

        sceneIndex = SceneManager.GetActiveScene().buildIndex;

        coin_text.text = DataManger.GetCoins().ToString();
    }

    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }
    /// <summary>
    /// Each affordable press hides one pair of keys for 40 coins: first 2 and 5, then, once those
    /// are hidden, 8 and 0 together with showing bomb_deactivate. With 100 coins, press one leaves
    /// 60, press two leaves 20, and press three falls to the else branch. That branch swaps the
    /// password pad for the ad-coin panel, and it also runs when both pairs are already gone.
    /// </summary>
    public void BombPressed()
    {
        if (btn2.IsActive() && btn5.IsActive()&& DataManger.GetCoins() >= 40)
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
    
    /// <summary>
    /// All ten key handlers follow this pattern; when all six fields are full, CheckEmptyField
    /// writes nothing but the click sound still plays.
    /// </summary>
    public void ButtonOneClick()
    {
        
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
        
    }

    /// <summary>
    /// Shows the level-clear panel with its sound; ActivationRoutines also activates levelClearObj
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
    /// Writes into the first empty field only; with all six filled the key press is dropped.
    /// Filling input_6 raises its onValueChanged listener, which starts the answer check.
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
    }

    /// <summary>
    /// The empty branch ignores the changes made when input_6 is erased or cleared. Otherwise the
    /// six texts are joined in order: L, A, P, T, O, P gives "LAPTOP" and succeeds. The comparison
    /// is exact and case-sensitive.
    /// </summary>
    public void ValueChangeCheck()
    {
  

        if (input_6.text.ToString().Equals(string.Empty))
        {
            
        }
        else
        {
            string first = input_1.text.ToString();
            string second = input_2.text.ToString();
            string third = input_3.text.ToString();
            string fourth = input_4.text.ToString();
            string fifth = input_5.text.ToString();
            string sixth = input_6.text.ToString();

            string answer = first + second + third + fourth + fifth + sixth;
            if (answer == "LAPTOP")
            {

                StartCoroutine(ActivationRoutines());
            }
            else
            {

                // Sound and vibration happen at once, while the fields are only cleared by the
                // coroutine after one second; until then input_6 stays full, so key presses add
                // nothing.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
    }

    void Update()
    {
        // Escape leaves for the Home scene from any state, dropping any running coroutine.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }
        // GetMouseButton is true on every frame the button is held, so these checks repeat while a
        // press lasts.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // The label is reread from DataManger every frame, so it follows coin changes made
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

        // Reloads this level by name, which resets every field, panel and coroutine.
        SceneManager.LoadScene("level36");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen4");
        btn_audioSource.Play();
    }

    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level37");
        btn_audioSource.Play();
    }
    public void BtnClickSound()
    {

        btn_audioSource.Play();
    }

    /// <summary>
    /// Clears only the last filled field, scanning from the sixth back to the first; with L, A, P
    /// entered, input_3 is emptied. If every field is empty, nothing happens.
    /// </summary>
    public void EraseTextInputField()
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
                                // nothing to erase;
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

    public void PasswordPopUpAnimation()
    {

        passwordPad_animator.SetTrigger("open_popup");

    }

    public void PasswordPopUpAnimation_close()
    {
        // Any exception from SetTrigger is caught and discarded, so a failed trigger leaves the
        // panel open without error.
        try
        {
            passwordPad_animator.SetTrigger("close_popup");

        }catch(System.Exception e)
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
    /// HideIfClickedOutside only triggers the close animation, so the password panel stays active
    /// until this method deactivates it.
    /// </summary>
    public void passwordCloseAnimationCompleted()
    {
     
            passPopUP_Obj.gameObject.SetActive(false);

        

    }

    /// <summary>
    /// Counterpart for the pause panel, which is likewise only animated closed elsewhere.
    /// </summary>
    public void pauseCloseAnimationCompleted()
    {
        PausePanelObj.gameObject.SetActive(false);
    }

    public void OpenPausePanelAnimation()
    {

        pausePad_animator.SetTrigger("open_pause");
    }

    /// <summary>
    /// The test needs the button held, the panel active and the pointer outside the panel's
    /// RectTransform as seen by Camera.main. The password and pause panels are animated closed and
    /// deactivated later; the hint and ad-coin panels are deactivated at once. Any other panel is
    /// ignored.
    /// </summary>
    void HideIfClickedOutside(GameObject panel)
    {

        if (Input.GetMouseButton(0) && (panel.activeSelf) &&
        !RectTransformUtility.RectangleContainsScreenPoint(
        panel.GetComponent<RectTransform>(),
        Input.mousePosition,
        Camera.main))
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

    public void Hintbtn()
    {
        // Once hint one is owned it is not charged again; pressing shows its slide, and also shows
        // hint two's slide, hiding its button, if that was bought.
        if (DataManger.isThirtysixLevelHint1Acquire())
        {

            hintSlide.gameObject.SetActive(true);
            if (DataManger.isThirtysixLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }
            else
            {

            }

        }
        else if (DataManger.GetCoins() >= 40)
        {
            // First purchase: shows the slide, takes 40 coins and saves the flag as 1 so later
            // presses use the owned branch above; 55 coins become 15.
            hintSlide.gameObject.SetActive(true);
          

           DataManger.SaveCoins(DataManger.GetCoins() - 40);
            
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirtysixLevelHint1State(1);

        }
        else
        {

            // With under 40 coins, the hint panel is swapped for the ad-coin panel.
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Costs 60 coins, and the slide is opened through an animator trigger rather than activation.
    /// Both paid and owned branches hide the button, so it cannot be bought twice in one visit; the
    /// saved flag lets Hintbtn show this slide on later visits.
    /// </summary>
    public void Hint2btn()
    {
        if (DataManger.isThirtysixLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {

            slidehint2_animator.SetTrigger("openSlide");

            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirtysixLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);

        }
        else
        {

            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }

    }

    /// <summary>
    /// Each reveal costs 40 coins and writes the correct letter for the first empty position,
    /// whatever earlier fields hold; with "L" and "X" entered, the third field gets "P". If all
    /// fields are full, nothing is written or charged. Filling the sixth field this way also
    /// triggers the answer check.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)
        {

            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "L";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "A";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "P";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "T";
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
                input_6.text = "P";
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
    /// Emptying input_6 raises its listener, whose empty branch ignores the change.
    /// </summary>
    public void ClearFields()
    {

        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
        input_5.text = string.Empty;
        input_6.text = string.Empty;

    }
    IEnumerator ActivationRoutine()
    {
        // A zero-second wait still suspends until a later frame before the panel appears.
        yield return new WaitForSeconds(0f);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1f);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();
        
    }

    /// <summary>
    /// Timeline after a correct answer: at 1 s the pad closes and the door opens with sound, at 3 s
    /// level-clear shows, and at 4 s the play panel appears and progress is saved. If the scene is
    /// left earlier, the coroutine ends with this object and none of the saves run.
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
        // Records level 37, the one after this level, before the first-clear check below.
        DataManger.SaveCurrentLevel(37);
        // The check must precede saveThirtysixLevelClear below, or the reward would never be paid;
        // on a first clear, 20 coins become 25, and replays pay nothing.
        if (DataManger.isThirtysixLevelClear())
        {
 
        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveThirtysixLevelClear();


    }

    // Backgroud music control
    public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        updateIcon();
    }

    /// <summary>
    /// A "Muted" value of 0, or no key at all, shows the on sprite and any other value the off
    /// sprite. muteBackgroundMusic calls this after ToggleSound, so the icon reflects the key as it
    /// stands after the toggle.
    /// </summary>
    public void updateIcon()
    {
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
