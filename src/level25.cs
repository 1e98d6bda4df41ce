/*
 * Runs one puzzle level in which the player spells a six-letter answer on a keypad into six input
 * boxes, with helpers that cost coins. Keypad clicks go through CheckEmptyField into the first
 * empty box. Filling the last box fires ValueChangeCheck, which joins the boxes and starts either
 * the door-opening clear sequence or a one-second wrong-answer display that wipes the boxes. Coins
 * are stored in DataManger, and the bomb, hint and letter-reveal actions read and write them
 * directly, while Update refreshes the on-screen count every frame, closes popups clicked outside
 * of, and returns home on Escape.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class level25 : MonoBehaviour {

    /// <summary>
    /// Looked up once in Start; muteBackgroundMusic calls it, so it must exist in the loaded scenes
    /// by then.
    /// </summary>
    private Dont_kil_background_music background_Music;
    int sceneIndex;
    /// <summary>
    /// The six answer boxes, filled left to right by CheckEmptyField and emptied right to left by
    /// EraseTextInputField; each holds one keypad label.
    /// </summary>
    public InputField input_1;
    public InputField input_2;
    public InputField input_3;
    public InputField input_4;
    public InputField input_5;
    public InputField input_6;
    /// <summary>
    /// Keypad buttons; the matching btnN_text label, not the button name, is the character that
    /// gets typed.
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
    /// Holds the label of the last keypad press only long enough to pass it to CheckEmptyField.
    /// </summary>
    string inputValue;
    public GameObject passPopUP_Obj;
    public GameObject levelClearObj;
    public GameObject PausePanelObj;
    public GameObject hintPanelObj;
    public GameObject adCoinPanelObj;
    public GameObject wrongAnswerPanelObj;
    /// <summary>
    /// Door animator; ActivationRoutines fires its "open" trigger on a correct answer.
    /// </summary>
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
    /// Disabled during the clear sequence at the same moment active_play_panel is shown.
    /// </summary>
    public Image d_active_img;
    public GameObject active_play_panel;
    /// <summary>
    /// Shown only by the second bomb use, the one that removes btn2 and btn5.
    /// </summary>
    public GameObject bomb_deactivate;
    // Start is called before the first frame update
    void Start(){
        // Each AudioSource gets its clip here, so the later bare Play() calls play the right
        // sound.
        background_Music= FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        btn_audioSource.clip=btn_click_audioClip;
        door_audio_source.clip=door_audio_clip;
        level_clear_audioSource.clip=level_clear_audioClip;
        wrong_answer_audioSource.clip=wrong_answer_audioClip;
        // Only the sixth box is watched, so the answer is checked only when the last box changes;
        // typing or a revealed letter into box 6 both trigger it.
        input_6.onValueChanged.AddListener(a => { ValueChangeCheck(); });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        // Shows the stored coin count at once, before the first Update refresh.
        coin_text.text=DataManger.GetCoins().ToString();
    }

    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }
    /// <summary>
    /// Removes two keypad keys for 40 coins per use: the first use removes btn3 and btn6, the next
    /// removes btn2 and btn5 and shows bomb_deactivate. With fewer than 40 coins, or both pairs
    /// already gone, it opens the ad-coin panel and hides the password popup instead. Example: 100
    /// coins, all keys shown, leaves 60 coins with btn3 and btn6 hidden.
    /// </summary>
    public void BombPressed(){
       if(btn3.IsActive()&&btn6.IsActive()&&DataManger.GetCoins()>=40){
        btn3.gameObject.SetActive(false);
        btn6.gameObject.SetActive(false);
        DataManger.SaveCoins(DataManger.GetCoins()-40);
        coin_text.text=DataManger.GetCoins().ToString();
       }else if(btn2.IsActive()&&btn5.IsActive()&&DataManger.GetCoins()>=40){
        btn2.gameObject.SetActive(false);
        btn5.gameObject.SetActive(false);
        DataManger.SaveCoins(DataManger.GetCoins()-40);
        coin_text.text=DataManger.GetCoins().ToString();
        bomb_deactivate.SetActive(true);
       }else{
        adCoinPanelObj.SetActive(true);
        passPopUP_Obj.SetActive(false);
       }
    }
    public void ButtonOneClick()
    {
        // Each digit handler sends its button's label to the next empty box, then plays the click.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    /// <summary>
    /// Shows the clear panel and plays its sound; nothing shown here calls it, as the clear
    /// sequence in ActivationRoutines does this itself.
    /// </summary>
    public void onDoorOpenAnimationFinished(){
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
    /// Puts the character into the first empty box, in order 1 to 6. Example: boxes 1 to 3 filled,
    /// so it goes to box 4. With all six full the press is dropped.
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
    public void ValueChangeCheck()
    {
        // Emptying box 6 also fires this listener, from ClearFields or EraseTextInputField; this
        // branch makes those edits do nothing.
        if (input_6.text.ToString().Equals(string.Empty))
        {

        }
        else
        {
            var f1 = input_1.text.ToString();
            var f2 = input_2.text.ToString();
            var f3 = input_3.text.ToString();
            var f4 = input_4.text.ToString();
            var f5 = input_5.text.ToString();
            var f6 = input_6.text.ToString();

            // An empty box adds nothing, but box 6 can only hold text here once the earlier boxes
            // filled in order.
            var password = f1 + f2 + f3 + f4 + f5 + f6;

            if (password == "CANNOT")
            {
                // Correct answer: starts the timed door and level-clear sequence.
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // Wrong answer: the coroutine shows the error panel and clears the boxes after a
                // second, while sound and vibration start at once.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
    }

    // Update is called once per frame
    void Update(){
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape quits straight to the home scene without the click sound.
            SceneManager.LoadScene("Home");
        }
        // Checked every frame, so any panel left open by a click outside it starts closing.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        // Refreshed every frame so coin changes made anywhere show without an explicit update.
        coin_text.text=DataManger.GetCoins().ToString();
    }
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    public void CurrentScreen()
    {
        // Reloads this level's scene, which resets the boxes, removed keys and open panels to
        // their scene defaults.
        SceneManager.LoadScene("level25");
        btn_audioSource.Play();
    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen3");
        btn_audioSource.Play();
    }
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level26");
        btn_audioSource.Play();
    }
    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }
    /// <summary>
    /// Works as backspace: it empties the last filled box, checking 6 down to 1, and does nothing
    /// if all are empty. Example: boxes 1 to 4 filled, so box 4 is cleared.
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
    //method for animation code
    public void PasswordPopUpAnimation()
    {
        passwordPad_animator.SetTrigger("open_popup");
    }
    public void PasswordPopUpAnimation_close()
    {
        // Any exception from setting the trigger is caught and its message discarded, so the
        // failure does not reach HideIfClickedOutside or a button handler.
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
    /// <summary>
    /// Deactivates the popup; the close trigger only starts the animation and never hides the
    /// object itself.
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
    private void HideIfClickedOutside(GameObject panel)
    {
        // True while the left button or touch is held, the panel is active and the pointer lies
        // outside the panel's rectangle as seen by Camera.main.
        if (Input.GetMouseButton(0) && panel.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
            // The password and pause panels close through their animations; the hint and ad-coin
            // panels are switched off at once.
            if (panel.Equals(passPopUP_Obj))
            {
                PasswordPopUpAnimation_close();
            }
            else if(panel.Equals(PausePanelObj)){
                PausePopUpAnimation_close();
            }
            else if(panel.Equals(hintPanelObj)){
                panel.SetActive(false);
            }
            else if(panel.Equals(adCoinPanelObj)){
                panel.SetActive(false);
            }
        }
    }
    //methods for hint screen
    public void Hintbtn()
    {
        // Once hint 1 has been bought it opens for free, and if hint 2 was bought too its slide is
        // shown and its button hidden. Otherwise hint 1 costs 40 coins and is saved as bought, and
        // with fewer coins the ad-coin panel replaces the hint panel.
        if(DataManger.isTwentyfiveLevelHint1Acquire()==true){
          hintSlide.gameObject.SetActive(true);
           if(DataManger.isTwentyfiveLevelHint2Acquire()==true){
            hint2Slide.gameObject.SetActive(true);
            hint2_btn.gameObject.SetActive(false);
           }else{
           }
        }else if(DataManger.GetCoins()>=40){
         hintSlide.gameObject.SetActive(true);
         DataManger.SaveCoins(DataManger.GetCoins() - 40);
         coin_text.text=DataManger.GetCoins().ToString();
         // Saved after the charge, so the next press takes the free branch above.
         DataManger.saveTwentyfiveLevelHint1State(1);
        }else{
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }
    public void Hint2btn()
    {
        // Hint 2 costs 60, charged once: with the saved hint-2 state it opens its slide again for
        // nothing. Its button is hidden after purchase.
        if(DataManger.isTwentyfiveLevelHint2Acquire()){
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }else if(DataManger.GetCoins()>=60){
          slidehint2_animator.SetTrigger("openSlide");
          DataManger.SaveCoins(DataManger.GetCoins() - 60);
          coin_text.text=DataManger.GetCoins().ToString();
          DataManger.saveTwentyfiveLevelHint2State(1);
          hint2_btn.gameObject.SetActive(false);
        }else{
           adCoinPanelObj.gameObject.SetActive(true);
           hintPanelObj.SetActive(false);
        }
    }
    /// <summary>
    /// Reveals the correct letter of the answer in the first empty box for 40 coins each. Example:
    /// boxes 1 and 2 filled and 100 coins, so box 3 gets "N" and 60 coins remain. With all boxes
    /// full nothing is charged; with fewer than 40 coins the ad-coin panel replaces the password
    /// popup.
    /// </summary>
    public void AddHintTextInputField()
    {
        if(DataManger.GetCoins()>=40){
        if (input_1.text.ToString().Equals(string.Empty))
        {
            input_1.text = "C";
         //coins deduction
        DataManger.SaveCoins(DataManger.GetCoins() - 40);
        coin_text.text=DataManger.GetCoins().ToString();
        }else if (input_2.text.ToString().Equals(string.Empty))
        {
            input_2.text = "A";
            //coins deduction
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text=DataManger.GetCoins().ToString();
            
        }else if (input_3.text.ToString().Equals(string.Empty))
        {
            input_3.text = "N";
            //coins deduction
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text=DataManger.GetCoins().ToString();
        }
        else if (input_4.text.ToString().Equals(string.Empty))
        {
            input_4.text = "N";
            //coins deduction
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text=DataManger.GetCoins().ToString();
        }
        else if (input_5.text.ToString().Equals(string.Empty))
        {
            input_5.text = "O";
            //coins deduction
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text=DataManger.GetCoins().ToString();
        }else if (input_6.text.ToString().Equals(string.Empty))
        {
            // Filling box 6 fires ValueChangeCheck, so the joined text is checked as soon as the
            // last letter is revealed.
            input_6.text = "T";
            //coins deduction
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text=DataManger.GetCoins().ToString();
        }
       }else{
        adCoinPanelObj.gameObject.SetActive(true);
        passPopUP_Obj.gameObject.SetActive(false);
       }
    }
    public void ClearFields()
    {
        // Box 6 is cleared too, which fires ValueChangeCheck, but its empty-box branch ignores it.
        input_1.text=string.Empty;
        input_2.text=string.Empty;
        input_3.text=string.Empty;
        input_4.text=string.Empty;
        input_5.text=string.Empty;
        input_6.text=string.Empty;
    }
    IEnumerator ActivationRoutine()
    {
        yield return new WaitForSeconds(0);
        // The error panel stays up for one second, then the boxes are wiped so the player can
        // retry.
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();
    }
    IEnumerator ActivationRoutines()
    {
        // Timeline of a correct answer: after 1 s the popup hides and the door opens with sound,
        // after 2 more seconds the clear panel shows, and after 1 more second the play panel
        // appears and progress is saved.
        yield return new WaitForSeconds(1);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();
        yield return new WaitForSeconds(2);
        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1);
        d_active_img.enabled=false;
        active_play_panel.SetActive(true);
        // Saves level 26 as the current level on every clear, replays included.
        DataManger.SaveCurrentLevel(26);
        // Checked before saveTwentyFiveLevelClear runs below, so the 5-coin reward is paid on the
        // first clear only.
        if (DataManger.isTwentyFiveLevelClear()==true)
        {
            //no increments
        }
        else
        {
            //increment coins
            DataManger.SaveCoins(DataManger.GetCoins()+5);
            coin_text.text=DataManger.GetCoins().ToString();
        }
        DataManger.saveTwentyFiveLevelClear();
    }
    //background music
    public void muteBackgroundMusic(){
        // The icon follows the stored "Muted" value, so it changes only if ToggleSound updates
        // that key.
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
       // "Muted" defaults to 0 when unset, which shows the music-on sprite; any other value shows
       // the off sprite.
       if(PlayerPrefs.GetInt("Muted",0)==0)
       {
        musicToggleButton.GetComponent<Image>().sprite=music_on_sprite;
       }
       else{
         musicToggleButton.GetComponent<Image>().sprite=music_off_sprite;
       }
    }
}
