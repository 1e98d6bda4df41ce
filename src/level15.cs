/*
 * Runs a keypad code puzzle. The four input fields fill left to right from button labels, and a
 * value landing in the fourth field triggers a check of the joined digits against 5234. A correct
 * code starts a coroutine that plays the door opening, shows the clear screen, saves level 16 as
 * current and grants 10 coins on the first clear only. A wrong code shows a panel for a second and
 * resets the fields. Coins kept by DataManger buy key removal, two hints and single-digit reveals,
 * and Update keeps the coin label current and closes pop-ups when the pointer is held outside
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

/// <summary>
/// Controller for the scene; its public references come from the inspector, and Start binds clips
/// and the fourth-field listener that the handlers rely on.
/// </summary>
public class level15 : MonoBehaviour
{

    /// <summary>
    /// Set in Start by a type search; used only by muteBackgroundMusic.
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
    /// Holds the label of the most recent keypad press until CheckEmptyField places it.
    /// </summary>
    private string inputValue;
    public GameObject passPopUP_Obj;
    public GameObject levelClearObj;
    public GameObject PausePanelObj;
    public GameObject hintPanelObj;
    public GameObject adCoinPanelObj;
    public GameObject wrongAnswerPanelObj;
    /// <summary>
    /// One of the five pop-ups closed by a press outside its bounds in Update.
    /// </summary>
    public GameObject hintScreenPanelObj;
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
    /// Switched when the level is cleared: this image is disabled and the play panel activated.
    /// </summary>
    public Image d_active_img;
    public GameObject active_play_panel;
    /// <summary>
    /// Activated when the second bomb pair is removed.
    /// </summary>
    public GameObject bomb_deactivate;
    public Button bomb_Btn;



    /******* UNITY BUILD-IN FUNCTIONS **********/
    // Start is called before the first frame update
    void Start()
    {
        // Locates the music controller at scene start by type.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        // Chooses the on or off sprite from the stored Muted value before any press.
        updateIcon();
        // Assigns clips once, so every later Play() call uses them.
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;
        // Listens only on the last field: ValueChangeCheck runs whenever input_4 changes,
        // including when it is emptied.
        input_4.onValueChanged.AddListener(delegate {ValueChangeCheck(); });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();
    }

    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    /// <summary>
    /// Spends 40 coins per press to hide two keypad buttons, btn1 and btn6 first, then btn8 and
    /// btn0. With 90 coins, two presses leave 10, and a third finds no active pair and shows the
    /// coin panel.
    /// </summary>
    public void BombPressed()
    {
        if (btn1.IsActive() && btn6.IsActive() && DataManger.GetCoins()>=40) {
            btn1.gameObject.SetActive(false);
            btn6.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn8.IsActive() && btn0.IsActive() && DataManger.GetCoins() >= 40) {
            btn8.gameObject.SetActive(false);
            btn0.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text = DataManger.GetCoins().ToString();
            // Shown after the second pair only, once both pairs are gone.
            bomb_deactivate.SetActive(true);
        }
        else {
            // Covers both "no pair left" and "under 40 coins"; the password pop-up is switched off
            // directly, without its close animation.
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }

    /// <summary>
    /// Same shape for each digit key: the button's label text goes to the first empty field. If all
    /// four are full it is discarded, but the click still sounds.
    /// </summary>
    public void ButtonOneClick() {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();

    }

    /// <summary>
    /// Activates the clear panel and plays its sound; the success coroutine also activates
    /// levelClearObj after its delays.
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
    /// Places the value in the first empty field only, scanning input_1 to input_4. Given 5, 2,
    /// empty, empty and a 3, input_3 becomes 3. A full row ignores the value. Filling input_4
    /// raises its change listener, which runs the check.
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
    /// Called for each change of input_4. The four texts are joined and parsed: 5, 2, 3, 4 gives
    /// 5234 and the success coroutine. 5, 2, 3, 5 gives 5235, so the wrong-answer coroutine runs,
    /// the wrong sound plays and the device vibrates.
    /// </summary>
    public void ValueChangeCheck() {
        if (input_4.text.ToString().Equals(string.Empty))
        {
            // Reached when input_4 is being emptied, so resets never count as an attempt.
            return;
        }
        else {
            string input_1_string = input_1.text.ToString();
            string input_2_string = input_2.text.ToString();
            string input_3_string = input_3.text.ToString();
            string input_4_string = input_4.text.ToString();
            string result = input_1_string + input_2_string + input_3_string + input_4_string;
            if (Int32.Parse(result).Equals(5234))
            {
                StartCoroutine(ActivationRoutines());
            }else{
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

        // Checked every frame, each panel independently, while the primary button is held.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        HideIfClickedOutside(hintScreenPanelObj);
        // Rewrites the coin label each frame from stored coins.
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
        // Reloads this level by name, which resets its state.
        SceneManager.LoadScene("level15");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen() {
        SceneManager.LoadScene("levelScreen2");
        btn_audioSource.Play();
    }

    public void MoveToNextLevel() {
        // Loads level16; the success coroutine has already stored 16 as the current level.
        SceneManager.LoadScene("level16");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Removes one digit from the right end. With 5, 2, 3 entered, a call empties input_3, then
    /// input_2. An all-empty row is left unchanged. Emptying input_4 also fires its listener, which
    /// returns without checking.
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

        // An exception from setting the trigger is caught, so callers such as the per-frame
        // outside-press check in Update continue.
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
    /// The close trigger only animates the pop-up; this deactivates it when the animation finishes.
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
    /// Requires the primary mouse button held, the panel active itself, and the pointer outside its
    /// RectTransform under Camera.main. Password and pause close by animation trigger, while the
    /// hint, coin and hint-screen panels are switched off at once.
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
            }else if (panel.Equals(hintScreenPanelObj))
            {
                panel.SetActive(false);
            } 
        }
    }


    /******* LEVEL SPECIFIC FUNCTIONS **********/
    public void Hintbtn() {
        // The first hint is bought once for 40 coins and recorded, after which it reopens free.
        // Only in that owned branch is hint 2 tested; if it is owned, its slide shows and its
        // button hides. With under 40 coins and no hint owned, the coin panel replaces the hint
        // panel.
        if (DataManger.isFifteenLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isFifteenLevelHint2Acquire())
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
                DataManger.saveFifteenLevelHint1State(1);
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
        // nothing. Its button is hidden after buying.
        if (DataManger.isFifteenLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveFifteenLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Places the correct digit for the first empty position, 5, 2, 3, then 4, charging 40 coins
    /// each time. Digits typed earlier are kept as they are, even if wrong. A full row with enough
    /// coins changes nothing and charges nothing.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "5";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_2.text.ToString().Equals(string.Empty))
            {
                input_2.text = "2";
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
                // Setting the last field runs ValueChangeCheck through the listener.
                input_4.text = "4";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }

            
        }
        else
        {
            // Under 40 coins, the coin panel opens and the password pop-up is hidden.
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Empties all four fields; the change to input_4 fires ValueChangeCheck, which exits on the
    /// empty field.
    /// </summary>
    public void ClearFields() {
        input_1.text = string.Empty;
        input_2.text = string.Empty;
        input_3.text = string.Empty;
        input_4.text = string.Empty;
    }

    /// <summary>
    /// Shows the wrong-answer panel after a zero-second wait, keeps it up for one second, then
    /// hides it and resets the fields.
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
    /// Runs the win sequence. After 1 s, the pop-up is closed and the door triggers with sound.
    /// After 2 s, the clear panel shows. After 1 s more, the play panel appears and progress is
    /// stored.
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
        // Saves 16 as the current level each time this runs, replays included.
        DataManger.SaveCurrentLevel(16);
        // Read before saveFifteenLevelClear below, so the 10-coin bonus is paid once: 50 coins
        // become 60 on the first clear and stay 60 afterwards.
        if (DataManger.isFifteenLevelClear())
        {
            
        }
        else
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveFifteenLevelClear();
    }


    public void muteBackgroundMusic() {
        // Switches the music, then refreshes the icon from the stored Muted value.
        background_Music.ToggleSound();
        updateIcon();
    }

    public void updateIcon() {
        // An unsaved Muted key reads as 0, which shows the on sprite.
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
        }
        else {
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;
        }

    }
}
