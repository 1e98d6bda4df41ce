/*
 * Drives a four-digit code puzzle scene. Keypad buttons write their label text into the first
 * empty of four input fields. When the fourth field gets a value, the digits are joined, parsed
 * and compared with 7133. A match runs a timed coroutine that opens the door, shows the clear
 * panel, saves progress and pays a first-clear reward; a mismatch flashes a wrong-answer panel and
 * empties the fields. Coins read and saved through DataManger pay for a bomb that hides keypad
 * pairs, two hint slides and a per-digit reveal, while Update redraws the coin count and closes
 * pop-ups pressed outside their bounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Scene controller whose public fields are set in the inspector. Start must run before any
/// handler, because it binds the audio clips and the fourth-field listener.
/// </summary>
public class level14 : MonoBehaviour
{

    /// <summary>
    /// Looked up by type in Start rather than set in the inspector; muteBackgroundMusic calls it to
    /// switch the music.
    /// </summary>
    private Dont_kil_background_music background_Music;
    private int sceneIndex;

   /******* PUBLIC VARIABLES **********/

    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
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
    /// Label text of the last keypad button pressed, passed straight to CheckEmptyField.
    /// </summary>
    private string inputValue;
    public GameObject passPopUP_Obj;
    public GameObject levelClearObj;
    public GameObject PausePanelObj;
    public GameObject hintPanelObj;
    public GameObject adCoinPanelObj;
    public GameObject wrongAnswerPanelObj;
    /// <summary>
    /// Closed by a press outside it, like the other pop-ups checked in Update.
    /// </summary>
    public GameObject hintOnScreenPanelObj;
    public GameObject bookPanelObj;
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
    /// The next two are changed by the success coroutine: the image is disabled and the play panel
    /// activated once the level is cleared.
    /// </summary>
    public Image d_active_img;
    public GameObject active_play_panel;
    /// <summary>
    /// Shown only after the second bomb pair has been removed.
    /// </summary>
    public GameObject bomb_deactivate;
    public Button bomb_Btn;



    /******* UNITY BUILD-IN FUNCTIONS **********/
    // Start is called before the first frame update
    void Start()
    {
        // Looks up the music controller by type rather than through an inspector reference.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        // Sets the music button sprite from the stored Muted value before the player can press it.
        updateIcon();
        // Each source gets its clip here, so the later Play() calls with no argument play these
        // clips.
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;
        // Only the fourth field is watched. Any change to it, including clearing it, runs
        // ValueChangeCheck, which ignores the empty case.
        input_4.onValueChanged.AddListener(delegate {ValueChangeCheck(); });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();
    }

    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    /// <summary>
    /// Each press costs 40 coins and hides one pair of keypad buttons, btn2 and btn4 first, then
    /// btn5 and btn9. With 100 coins, the first press leaves 60 and hides btn2/btn4. The second
    /// leaves 20, hides btn5/btn9 and shows bomb_deactivate. A third press opens the coin panel.
    /// </summary>
    public void BombPressed() {
        if (btn2.IsActive() && btn4.IsActive() && DataManger.GetCoins()>=40) {
            btn2.gameObject.SetActive(false);
            btn4.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text = DataManger.GetCoins().ToString();
        } else if (btn5.IsActive() && btn9.IsActive() && DataManger.GetCoins()>=40) {
            btn5.gameObject.SetActive(false);
            btn9.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text = DataManger.GetCoins().ToString();
            // Only the second pair shows bomb_deactivate, marking that no pair is left to remove.
            bomb_deactivate.SetActive(true);
        }
        else {
            // Reached when both pairs are already hidden or fewer than 40 coins remain. The
            // password pop-up is deactivated directly, without its close animation, while the coin
            // panel opens.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }

    /// <summary>
    /// Every digit handler follows this pattern: the label text becomes the value for the next
    /// empty field. The click sound plays even when all four fields are full and the digit is
    /// dropped.
    /// </summary>
    public void ButtonOneClick() {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();

    }

    /// <summary>
    /// Shows the clear panel and plays its sound; ActivationRoutines also activates levelClearObj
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
    /// Fills fields left to right, and the value goes only into the first empty one. With fields 7,
    /// 1, empty, empty and a value of 3, input_3 gets 3. With all four filled, nothing changes.
    /// Writing input_4 fires ValueChangeCheck through the listener added in Start.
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

    }

    /// <summary>
    /// Runs on each change of input_4. It joins the four texts in order and parses them as one
    /// integer. For 7, 1, 3, 3 that gives 7133 and starts the success coroutine. For 1, 2, 3, 4 it
    /// gives 1234, which starts the wrong-answer coroutine, plays the wrong sound and vibrates the
    /// device. Leading zeros vanish in parsing: 0, 1, 2, 3 gives 123.
    /// </summary>
    public void ValueChangeCheck() {
        if (input_4.text.ToString().Equals(string.Empty))
        {
            // Clearing input_4, through erase or ClearFields, lands here, so no check runs on an
            // incomplete code.
            return;
        }
        else {
            string input_1_string = input_1.text.ToString();
            string input_2_string = input_2.text.ToString();
            string input_3_string = input_3.text.ToString();
            string input_4_string = input_4.text.ToString();
            string result = input_1_string + input_2_string + input_3_string + input_4_string;
            if (Int32.Parse(result).Equals(7133))
            {
                StartCoroutine(ActivationRoutines());
            }
            else {
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }

    }


    // Update is called once per frame
    void Update()
    {
        //Esc key for back button in mobile
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }

        // Each frame, each panel is tested on its own: a held primary button outside an open panel
        // closes it.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        HideIfClickedOutside(hintOnScreenPanelObj);
        HideIfClickedOutside(bookPanelObj);
        // The coin label is rewritten every frame from stored coins, so it follows changes made by
        // any handler.
        coin_text.text = DataManger.GetCoins().ToString();
    }


    /******* LEVEL CLEAR FUNCTIONS **********/
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    public void CurrentScreen()
    {
        // Reloads this level by scene name, which resets all fields and panels.
        SceneManager.LoadScene("level14");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen() {
        SceneManager.LoadScene("levelScreen2");
        btn_audioSource.Play();
    }

    public void MoveToNextLevel() {
        // Loads the next level by name; ActivationRoutines has already saved 15 as the current
        // level.
        SceneManager.LoadScene("level15");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Clears the rightmost filled field. With 7, 1, 3 entered, input_3 is emptied, and a second
    /// call empties input_2. With all fields empty it does nothing. Emptying input_4 fires
    /// ValueChangeCheck, which returns at once.
    /// </summary>
    public void EraseTextInputField()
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

    public void PasswordPopUpAnimation() {
        passwordPad_animator.SetTrigger("open_popup");
    }

    public void PasswordPopUpAnimation_close()
    {

        // Any exception thrown while setting the trigger is caught here, so callers such as the
        // per-frame check in Update carry on.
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

    /// <summary>
    /// Deactivates the password pop-up once its close animation ends; setting the close trigger
    /// alone leaves the object active.
    /// </summary>
    public void passwordCloseAnimationCompleted()
    {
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
    /// Acts only while the primary mouse button is held, the panel itself is active, and the
    /// pointer lies outside the panel's RectTransform as seen by Camera.main. The password and
    /// pause panels close through their animators, while the other four are deactivated at once.
    /// </summary>
    private void HideIfClickedOutside(GameObject panel)
    {
        if (Input.GetMouseButton(0) && panel.activeSelf &&
            !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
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
            } else if (panel.Equals(adCoinPanelObj))
            {
                panel.SetActive(false);
            }else if (panel.Equals(hintOnScreenPanelObj))
            {
                panel.SetActive(false);
            } else if (panel.Equals(bookPanelObj))
            {
                panel.SetActive(false);
            }
        }
    }


    /******* LEVEL SPECIFIC FUNCTIONS **********/
    public void Hintbtn() {
        // A first purchase costs 40 coins and stores the hint-1 state, so later presses reopen
        // hintSlide for free. Hint 2 is checked only when hint 1 was already owned; if hint 2 is
        // owned, its slide shows and its button hides. With 30 coins and no hint bought, the coin
        // panel opens and the hint panel closes.
        if (DataManger.isFourteenLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isFourteenLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }
            else {
            }
                
        }
        else
        {
            if (DataManger.GetCoins() >= 40)
            {
                hintSlide.gameObject.SetActive(true);
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
                DataManger.saveFourteenLevelHint1State(1);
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
        // The second hint costs 60 once: with its state stored, it opens its slide again for
        // nothing. Its button is hidden after purchase.
        if (DataManger.isFourteenLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveFourteenLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Reveals the correct digit for the first empty field, 7, 1, 3 and 3 in that order, at 40
    /// coins each. Earlier entries are not checked, so a wrong digit typed before stays wrong. With
    /// all four fields filled and enough coins, nothing happens and no coins are taken.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "7";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "1";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_3.text.ToString().Equals(string.Empty))
            {
                input_3.text = "3";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                // Filling the last field triggers ValueChangeCheck, as a key press would.
                input_4.text = "3";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }

            
        }
        else
        {
            // Fewer than 40 coins: the coin panel replaces the password pop-up.
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// input_4 is cleared too, which fires ValueChangeCheck; it returns because that field is now
    /// empty.
    /// </summary>
    public void ClearFields() {
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
    }

    /// <summary>
    /// Wrong-answer feedback. After a zero-second wait, the panel shows for one second, then it
    /// hides and all four fields are emptied for a new try.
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
    /// Success sequence of about four seconds. After 1 s, the pop-up closes and the door animation
    /// and sound start. After 2 s more, the clear panel appears. After a further 1 s, the play
    /// panel is shown and progress is saved.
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
        // Stores 15 as the current level on every success, replays included.
        DataManger.SaveCurrentLevel(15);
        // The clear flag is read before it is written below, so the 10-coin reward is paid only on
        // the first clear. For example, 100 coins become 110 once and stay 110 on later clears.
        if (DataManger.isFourteenLevelClear())
        {
            
        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveFourteenLevelClear();
    }


    public void muteBackgroundMusic() {
        // Toggles the music, then redraws the icon from the stored Muted value.
        background_Music.ToggleSound();
        updateIcon();
    }

    public void updateIcon() {
        // Muted defaults to 0, shown as music on, when the key has never been saved.
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }
        else {
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;
        }

    }
}
