/*
 * Runs level 6's four-digit door puzzle: digit buttons write their labels into the first empty of
 * four input fields, and a listener set up in Start checks the code whenever the fourth field
 * changes. A match with 7165 starts a timed sequence that opens the door, records level 7 as
 * current and pays a one-time 10-coin reward. A mismatch flashes a wrong-answer panel and clears
 * the fields. Coins, hint ownership and clear state go through DataManger, and paid actions open
 * the ad-coin panel when the balance falls short.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;



public class level6 : MonoBehaviour
{
    /// <summary>
    /// Found by type in Start and used only by muteBackgroundMusic to toggle the music.
    /// </summary>
    private Dont_kil_background_music background_Music;
    private int sceneIndex;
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
    /// Label of the last digit button pressed, handed straight to CheckEmptyField.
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
    public Button bomb_Btn;
    // Start is called before the first frame update
    void Start()
    {
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        // Each clip is attached to its source here so that the later argument-free Play calls play
        // the right sound.
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip; 
        // Only the fourth field is watched: digits enter the fields left to right, so it changes
        // last and the check runs once a full code is in. It also fires when the field is emptied,
        // and ValueChangeCheck then returns early.
        input_4.onValueChanged.AddListener(delegate{ValueChangeCheck();});
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        // Sets the starting coin label; Update rewrites it every frame afterwards.
        coin_text.text = DataManger.GetCoins().ToString();
    }

    private void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }

    //When Bomb is Clicked
    public void BombPressed()
    {
        // Removes wrong digits in two stages of 40 coins each: the first press hides buttons 2 and
        // 4, and the next hides 0 and 9 and shows bomb_deactivate. Once both pairs are hidden, or
        // with under 40 coins, the ad-coin panel opens instead and the keypad popup closes. For
        // example, 100 coins become 60, then 20, and a third press opens the ad panel.
        if((btn2.IsActive() && btn4.IsActive()) && DataManger.GetCoins() >= 40)
        {
            btn2.gameObject.SetActive(false);
            btn4.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text = DataManger.GetCoins().ToString();
        }else if((btn0.IsActive() && btn9.IsActive()) && DataManger.GetCoins() >= 40)
        {
            btn0.gameObject.SetActive(false);
            btn9.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text = DataManger.GetCoins().ToString();
            bomb_deactivate.SetActive(true);
        }else
        {
            adCoinPanelObj.SetActive(true);
            passPopUP_Obj.SetActive(false);
        }
    }

    //Button Click Methods
    public void ButtonOneClick(){
        
        // The button's visible label is the digit entered, so the label alone decides what this
        // button types.
        inputValue = btn1_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
        
    }

    /// <summary>
    /// Shows the clear panel and plays its sound; it is public and is called from outside this
    /// class.
    /// </summary>
    public void onDoorOpenAnimationFinished(){
        levelClearObj.gameObject.SetActive(true);
        level_clear_audioSource.Play();
    }

    public void ButtonTwoClick(){
        inputValue = btn2_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    public void ButtonThreeClick(){
        inputValue = btn3_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    public void ButtonFourClick(){
        inputValue = btn4_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();

    }
    public void ButtonFiveClick(){
        inputValue = btn5_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();

    }
    public void ButtonSixClick(){
        inputValue = btn6_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    public void ButtonSevenClick(){
        inputValue = btn7_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    public void ButtonEightClick(){
        inputValue = btn8_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    public void ButtonNineClick(){
        inputValue = btn9_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    public void ButtonZeroClick(){
        inputValue = btn0_text.text.ToString();
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }

    //Password Input Field Methods
    public void CheckEmptyField(string check_field){
        // Fills the first empty field in order 1 to 4, and once all four hold a digit further
        // presses are ignored, so a code never exceeds four entries. For example, with fields
        // "7","1","","" the value goes into input_3.
        if(input_1.text.ToString().Equals(String.Empty)){
            input_1.text = check_field;
        }else if(input_2.text.ToString().Equals(String.Empty)){
            input_2.text = check_field;
        }else if(input_3.text.ToString().Equals(String.Empty)){
            input_3.text = check_field;
        }else if(input_4.text.ToString().Equals(String.Empty)){
            input_4.text = check_field;
        }
    }

    public void ValueChangeCheck(){
        // An empty fourth field means the code is incomplete or was just cleared by ClearFields or
        // EraseTextInputField, so nothing is checked.
        if(input_4.text.ToString().Equals(String.Empty))
        {
            return;
        }
        else
        {
            string first_num = input_1.text.ToString();
            string second_num = input_2.text.ToString();
            string third_num = input_3.text.ToString();
            string fourth_num = input_4.text.ToString();

            // The four strings are joined and parsed as a number: "7","1","6","5" gives "7165",
            // which matches. Leading zeros vanish in parsing, so "0","4","2","7" compares as 427.
            string math_num = first_num + second_num + third_num + fourth_num;
            if(int.Parse(math_num).Equals(7165))
            {
            
                StartCoroutine(ActivationRoutines());
              
            }else
            {
                // The wrong-answer routine clears the fields a second later; that fires this
                // listener again with an empty fourth field, so it returns early.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }
        }
    }

        private void Update()
    {
        // Every frame, Escape loads the Home scene, each of the four popups is checked for an
        // outside click, and the coin label is rewritten so any spending or reward shows at once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");
        }

        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        coin_text.text = DataManger.GetCoins().ToString();
    }

        public void Home(){
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }

    public void CurrentScreen(){
        SceneManager.LoadScene("level6");
        btn_audioSource.Play();
    }

    public void GotoLevelsScreen(){
        SceneManager.LoadScene("levels");
        btn_audioSource.Play();
    }

    public void MoveToNextLevel(){
        SceneManager.LoadScene("level7");
        btn_audioSource.Play();
    }

    public void BtnClickSound(){
        btn_audioSource.Play();
    }

    /// <summary>
    /// Checks from input_4 downward and empties only the highest filled field, undoing
    /// CheckEmptyField one digit at a time; with all fields empty it does nothing. Emptying input_4
    /// fires ValueChangeCheck, which returns early.
    /// </summary>
    public void EraseTextInputField(){
         // erase the last filled input field.
         if(input_4.text.ToString().Equals(String.Empty))
        {
           if(input_3.text.ToString().Equals(String.Empty))
            {
               if(input_2.text.ToString().Equals(String.Empty))
                {
                 if(input_1.text.ToString().Equals(String.Empty))
                 {
                     return;
                 }
                 else{
                     input_1.text = String.Empty;
                 }                   
               }
               else{
                  input_2.text = String.Empty; 
               }
            }
            else{
                input_3.text=String.Empty;
            }
        }
        else{
            input_4.text=String.Empty;
        }
    }

    public void PasswordPopUpAnimation(){
        // Starts the keypad's opening animation; the closing side is PasswordPopUpAnimation_close,
        // and passwordCloseAnimationCompleted deactivates the popup when closing is done.
        passwordPad_animator.SetTrigger("open_popup");
    }
    public void PasswordPopUpAnimation_close(){
        try{
            passwordPad_animator.SetTrigger("close_popup");
        }catch(Exception e){
            e.Message.ToString();
        }             
    }

    public void PausePopUpAnimation_close(){
        try{
            pausePad_animator.SetTrigger("close_pause");
        }catch(Exception e){
            e.Message.ToString();
        }
    }
    

    public void passwordCloseAnimationCompleted(){
        passPopUP_Obj.gameObject.SetActive(false);
    }
    public void pauseCloseAnimationCompleted(){
        PausePanelObj.gameObject.SetActive(false);
    }

    public void OpenPausePanelAnimation(){
        pausePad_animator.SetTrigger("open_pause");
    }

    /// <summary>
    /// Acts while the left mouse button is held and the pointer lies outside an active panel's
    /// rect, tested against Camera.main. Password and pause panels get their close triggers so they
    /// animate out, while hint and ad-coin panels are switched off at once.
    /// </summary>
    void HideIfClickedOutside(GameObject panel) {
     if (Input.GetMouseButton(0) && panel.activeSelf && 
         !RectTransformUtility.RectangleContainsScreenPoint(
             panel.GetComponent<RectTransform>(), 
             Input.mousePosition, 
             Camera.main))
         {
             if(panel.Equals(passPopUP_Obj))
            {
                PasswordPopUpAnimation_close();
            }else if(panel.Equals(PausePanelObj))
            {
                PausePopUpAnimation_close();
            }else if(panel.Equals(hintPanelObj))
            {
                panel.SetActive(false);
            }else if(panel.Equals(adCoinPanelObj))
            {
                panel.SetActive(false);
            }
         }
    }

    /// <summary>
    /// With hint 1 already owned, a press only shows its slide, and also hint 2's slide, hiding its
    /// button, if that is owned. Otherwise the first purchase costs 40 coins and is stored as state 1.
    /// </summary>
    public void Hintbtn()
    {
        if(DataManger.isSixLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);
            if(DataManger.isSixLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }else{
                
            }
        }else{
             // Hint 1 is bought only when the balance covers 40 coins; storing state 1 sends later
             // presses down the free branch above.
             if(DataManger.GetCoins() >= 40)
        {
            hintSlide.gameObject.SetActive(true);
            DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveSixLevelHint1State(1);
        }else
        {
        // Short on coins: nothing is charged and the ad-coin panel replaces the hint panel.
        adCoinPanelObj.gameObject.SetActive(true);
        hintPanelObj.SetActive(false);
        }
        }
     
    }

    /// <summary>
    /// Costs 60 coins once; an owned hint 2 opens its slide again for nothing. The button is hidden
    /// afterwards.
    /// </summary>
    public void Hint2btn(){
         // Owned or newly bought, hint 2's slide opens through its animator trigger rather than
         // being switched on, unlike hint 1's slide.
         if(DataManger.isSixLevelHint2Acquire())
         {
             slidehint2_animator.SetTrigger("openSlide");
             hint2_btn.gameObject.SetActive(false);
         }
         else if(DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins()-60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveSixLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }

    /// <summary>
    /// Sells one correct digit for 40 coins, writing the digit that belongs at the first empty
    /// position, so earlier wrong entries stay. With all four fields full nothing is written or
    /// charged. Filling input_4 sets off the code check. For example, with 100 coins and two fields
    /// filled, input_3 gets "6" and the balance becomes 60.
    /// </summary>
    public void AddHintTextInputField(){
        if(DataManger.GetCoins() >= 40)
        {
        if(input_1.text.ToString().Equals(String.Empty)){
            input_1.text = "7";
            DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text = DataManger.GetCoins().ToString();
        }else if(input_2.text.ToString().Equals(String.Empty)){
            input_2.text = "1";
             DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text = DataManger.GetCoins().ToString();
        }else if(input_3.text.ToString().Equals(String.Empty)){
            input_3.text = "6";
             DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text = DataManger.GetCoins().ToString();
        }else if(input_4.text.ToString().Equals(String.Empty)){
            input_4.text = "5";
             DataManger.SaveCoins(DataManger.GetCoins()-40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        }else{
            adCoinPanelObj.gameObject.SetActive(true);
            passPopUP_Obj.gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Empties every field; setting input_4 fires ValueChangeCheck, which sees it empty and
    /// returns.
    /// </summary>
    public void ClearFields(){
        input_1.text = String.Empty;
        input_2.text = String.Empty;
        input_3.text = String.Empty;
        input_4.text = String.Empty;
    }

    /// <summary>
    /// Wrong-answer feedback: the panel stays up for one second, then the fields are cleared for a
    /// new attempt.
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
     /// Success sequence over four seconds: after 1 s the keypad closes and the door opens with its
     /// sound, 2 s later the clear panel appears, and 1 s after that the play panel shows and level
     /// 7 is saved as current.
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
        DataManger.SaveCurrentLevel(7);
        // The clear flag is read before saveSixLevelClear sets it, so the 10 coins are paid only
        // on the first clear and replays get nothing.
        if(DataManger.isSixLevelClear()){

        }else{
            DataManger.SaveCoins(DataManger.GetCoins() + 10);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        DataManger.saveSixLevelClear();
    }


    public void muteBackgroundMusic(){
        // The icon is refreshed after the toggle so it shows the state the toggle left behind.
        background_Music.ToggleSound();
        updateIcon();
    }

    public void updateIcon(){
        // check if the BG music is muted
        if(PlayerPrefs.GetInt("Muted", 0) == 0){
            // if the bg music is not muted
            musicToggleButton.GetComponent<Image>().sprite = music_on_sprite;
            // we need to display volume icon
        }else{
            // if the bg music is the muted then..
            // we need to display volume mute icon
            musicToggleButton.GetComponent<Image>().sprite = music_off_sprite;
        }
    }

}
