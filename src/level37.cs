/*
 * Runs a nine-letter password puzzle level in Unity. Ten letter buttons fill nine single-letter
 * input boxes from left to right, and an erase action clears them from right to left. Filling the
 * ninth box triggers a check of the joined letters against the answer. A correct answer plays the
 * door-opening sequence, unlocks the next level and pays a one-time coin reward. A wrong answer
 * flashes a panel and clears all boxes. Coin costs for removing buttons, revealing letters and
 * buying hints are read and written through DataManger, and the coin label is refreshed every
 * frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class level37 : MonoBehaviour
{
    /// <summary>
    /// Looked up once in Start by type and used only to toggle the music.
    /// </summary>
    Dont_kil_background_music background_Music;
    int sceneIndex;

    /// <summary>
    /// The nine answer boxes, each holding one letter; CheckEmptyField and EraseTextInputField keep
    /// the filled boxes as one unbroken run starting at input_1.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4, input_5, input_6, input_7,input_8, input_9;
    public Button btn1,btn2,btn3,btn4,btn5,btn6,btn7,btn8,btn9,btn0;
    /// <summary>
    /// Each btnN_text is the label of the matching button and is also the letter that button
    /// enters; coin_text shows the saved coin balance.
    /// </summary>
    public Text btn1_text,btn2_text,btn3_text,btn4_text,btn5_text,btn6_text,btn7_text,btn8_text,btn9_text,btn0_text,coin_text;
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
    public GameObject hintSlide,hint2Slide;
    public Animator slidePanel_animator,slidehint2_animator;
    public Button hint_btn1,hint2_btn;
    public Image d_active_img;
    public GameObject active_play_panel;
    public GameObject bomb_deactivate;

    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        // Each source is given its clip here so the later bare Play() calls play the right sound.
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;

        // Only the last box is watched, because it is filled only when all eight boxes before it
        // are full.
        input_9.onValueChanged.AddListener(a => {
            ValueChangeCheck();
        });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();
    }

    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    public void BombPressed()
    {
        // Removes one of two decoy buttons per press for 40 coins, btn4 first, then btn7. With 100
        // coins, the first press leaves 60 and hides btn4, and the second leaves 20 and hides
        // btn7. A third press, or any press with fewer than 40 coins, opens the coin panel.
        if (btn4.IsActive()==true && DataManger.GetCoins() >= 40){
            btn4.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn7.IsActive()==true && DataManger.GetCoins() >= 40){
            btn7.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            // The extra object is shown only when btn7 goes, that is, once both buttons have been
            // removed.
            bomb_deactivate.SetActive(true);
        }else{
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }


    /// <summary>
    /// Each of the ten button handlers works the same way: it takes the letter from the button's
    /// label, places it in the first empty box, then plays the click sound.
    /// </summary>
    public void ButtonOneClick()
    {
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    /// <summary>
    /// Shows the level-clear panel and plays its sound. ActivationRoutines also activates
    /// levelClearObj on its own timer.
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
    /// Writes the letter into the first empty box, checked from input_1 to input_9. For example,
    /// with boxes 1 to 3 filled, the letter goes into box 4. When all nine boxes are full the press
    /// does nothing. Writing into input_9 fires its onValueChanged listener and so starts the
    /// answer check.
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
            input_9.text = check_field;
        }

    }

    public void ValueChangeCheck()
    {
        // An empty ninth box means the change was a clear or an erase, for example from
        // ClearFields, so no check is made.
        if (input_9.text.ToString().Equals(string.Empty))
        {

        }
        else {
            string ch1 = input_1.text.ToString();
            string ch2 = input_2.text.ToString();
            string ch3 = input_3.text.ToString();
            string ch4 = input_4.text.ToString();
            string ch5 = input_5.text.ToString();
            string ch6 = input_6.text.ToString();
            string ch7 = input_7.text.ToString();
            string ch8 = input_8.text.ToString();
            string ch9 = input_9.text.ToString();
            // The boxes are joined in order, so the comparison is exact and case-sensitive.
            string total_text = ch1 + ch2 + ch3 + ch4 + ch5 + ch6 + ch7 + ch8 + ch9;

            if (total_text == "CANDYWALK") {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                // On the wrong path, the panel, sound and vibration run at once, while the boxes
                // are cleared one second later by ActivationRoutine.
                Handheld.Vibrate();
            }
        }
    }



    private void Update()
    {
        // Escape also covers the Android back button in Unity.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }
        // Runs each frame, so a panel closes as soon as the left button is held outside it.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        coin_text.text = DataManger.GetCoins().ToString();
    }

    /// <summary>
    /// Home, CurrentScreen, GotoLevelsScreen and MoveToNextLevel each load a scene by its name, so
    /// these names must match scenes in the build.
    /// </summary>
    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    public void CurrentScreen()
    {
        SceneManager.LoadScene("level37");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen5");
        btn_audioSource.Play();
    }

    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level38");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();
    }

    /// <summary>
    /// Clears the last filled box, checked from input_9 down to input_1. With boxes 1 to 4 filled,
    /// box 4 is emptied. When every box is empty nothing changes. Because filling is always left to
    /// right, this undoes the most recent letter.
    /// </summary>
    public void EraseTextInputField()
    {
        if (input_9.text.ToString().Equals(string.Empty)) {

            if (input_8.text.ToString().Equals(string.Empty)) {

                if (input_7.text.ToString().Equals(string.Empty))
                {

                    if (input_6.text.ToString().Equals(string.Empty)) {

                        if (input_5.text.ToString().Equals(string.Empty)) {

                            if (input_4.text.ToString().Equals(string.Empty)) {

                                if (input_3.text.ToString().Equals(string.Empty)) {

                                    if (input_2.text.ToString().Equals(string.Empty)) {

                                        if (input_1.text.ToString().Equals(string.Empty))
                                        {
                                            
                                        }
                                        else {
                                            input_1.text = string.Empty;
                                        }
                                    }

                                    else {
                                        input_2.text = string.Empty;
                                    }
                                }
                                else {
                                    input_3.text = string.Empty;
                                }
                            }
                            else { 
                                input_4.text = string.Empty;
                            }
                        }
                        else { 
                            input_5.text = string.Empty;
                        }
                    }
                    else { 
                        input_6.text = string.Empty;
                    }
                }
                else { 
                    input_7.text = string.Empty; 
                }
            }
            else { 
                input_8.text = string.Empty;
            }
        }
        else { 
            input_9.text = string.Empty; 
        }
    }

    public void PasswordPopUpAnimation()
    {
        // The open and close triggers must match parameter names in the animator controllers.
        passwordPad_animator.SetTrigger("open_popup");
    }

    public void PasswordPopUpAnimation_close()
    {
        // Any exception from SetTrigger is caught here and ignored, so closing by an outside click
        // never stops Update.
        try {
            passwordPad_animator.SetTrigger("close_popup");
        }catch(System.Exception e) {
            e.Message.ToString();
        }
    }

    public void PausePopUpAnimation_close()
    {
        try {
            pausePad_animator.SetTrigger("close_pause");
        }catch (System.Exception e){
            e.Message.ToString();
        }
    }

    /// <summary>
    /// The close trigger only starts an animation; this method deactivates the popup object itself.
    /// </summary>
    public void passwordCloseAnimationCompleted() {
        passPopUP_Obj.gameObject.SetActive(false);
    }

    public void pauseCloseAnimationCompleted() {
        PausePanelObj.gameObject.SetActive(false);
    }

    public void OpenPausePanelAnimation()
    {
        pausePad_animator.SetTrigger("open_pause");
    }

    /// <summary>
    /// Acts only while the left mouse button is held, the panel is active and the pointer is
    /// outside the panel's rectangle as seen by Camera.main. The password and pause panels close
    /// through their animators. The hint and coin panels are deactivated at once.
    /// </summary>
    void HideIfClickedOutside(GameObject panel)
    {
        if (Input.GetMouseButton(0)
            && panel.activeSelf
            && !RectTransformUtility.RectangleContainsScreenPoint(
                panel.GetComponent<RectTransform>(),
                Input.mousePosition,
                Camera.main))
        {
            if (panel.Equals(passPopUP_Obj)){
                PasswordPopUpAnimation_close();
            }else if(panel.Equals(PausePanelObj)){
                PausePopUpAnimation_close();
            }else if (panel.Equals(hintPanelObj)){
                panel.SetActive(false);
            }else if (panel.Equals(adCoinPanelObj)) {
                panel.SetActive(false);
            }
            
        }
    }

    /// <summary>
    /// The first hint costs 40 coins and is stored as bought. Once bought, this press shows the
    /// hint slide, and also the second hint's slide, hiding its button, if that was bought too.
    /// </summary>
    public void Hintbtn()
    {
        if (DataManger.isThirtysevenLevelHint1Acquire() == true) {
            hintSlide.gameObject.SetActive(true);
            if (DataManger.isThirtysevenLevelHint2Acquire() == true)
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }
            else {
                
            }
        }
        else if (DataManger.GetCoins() >= 40)
        {
            hintSlide.gameObject.SetActive(true);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
            // Saving the flag makes later presses take the first branch, so the 40 coins are
            // charged only once.
            DataManger.saveThirtysevenLevelHint1State(1);

        }
        else
        {
            // When the player lacks coins, the hint panel is swapped for the coin panel.
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

 

    /// <summary>
    /// The second hint costs 60 coins once; already bought, it opens its slide again for nothing.
    /// Its button is hidden after purchase.
    /// </summary>
    public void Hint2btn()
    {
        if (DataManger.isThirtysevenLevelHint2Acquire()){
            // The second hint opens through an animator trigger, while Hintbtn activates
            // hint2Slide directly when both hints are owned.
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }else if (DataManger.GetCoins() >= 60) {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveThirtysevenLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Reveals the correct answer letter for the first empty box, at 40 coins per letter. With
    /// boxes 1 and 2 filled, box 3 gets "N" and 40 coins are taken, whatever letters the first two
    /// boxes hold. When all nine boxes are full and the player has at least 40 coins, nothing is
    /// charged.
    /// </summary>
    public void AddHintTextInputField()
    {
        if (DataManger.GetCoins() >= 40)
        {
            if (input_1.text.ToString().Equals(string.Empty))
            {
                input_1.text = "C";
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
                input_3.text = "N";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {
                input_4.text = "D";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {
                input_5.text = "Y";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {
                input_6.text = "W";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty))
            {
                input_7.text = "A";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_8.text.ToString().Equals(string.Empty))
            {
                input_8.text = "L";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_9.text.ToString().Equals(string.Empty))
            {
                // Filling the ninth box here also fires the answer check through the
                // onValueChanged listener.
                input_9.text = "K";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }

        }
        else {
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Each assignment fires that box's onValueChanged. For input_9 the empty text makes
    /// ValueChangeCheck skip the check.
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
    /// Keeps the wrong-answer panel visible for one second, then empties all nine boxes for a new
    /// attempt.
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
    /// The whole sequence takes about four seconds. After one second the password popup hides and
    /// the door animation and sound start. Two seconds later the level-clear panel appears. One
    /// second after that the play panel is enabled and level 38 is saved as current.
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
        DataManger.SaveCurrentLevel(38);
        // The clear flag is read before it is saved below, so the 5-coin reward is paid only the
        // first time the level is cleared.
        if (DataManger.isThirtysevenLevelClear() == true)
        {

        }
        else {
            DataManger.SaveCoins(DataManger.GetCoins() + 5);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveThirtysevenLevelClear();
    }

    public void muteBackgroundMusic()
    {
        // The icon is refreshed after ToggleSound, so it shows whatever "Muted" holds at that
        // point.
        background_Music.ToggleSound();
        updateIcon();
    }

    public void updateIcon()
    {
        // A missing "Muted" key reads as 0, so the button shows the music-on sprite by default.
        // Any nonzero value shows the off sprite.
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
