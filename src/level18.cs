/*
 * Runs a nine-letter password puzzle. Keypad buttons type their label into the first empty input
 * field. Erase clears the last filled field. When the ninth field changes, all nine texts are
 * joined and compared with the answer. A correct answer closes the pad, opens the door, shows the
 * clear screen, unlocks level 19 and pays a one-time reward. A wrong one flashes a panel, vibrates
 * and clears every field. Coins read and saved through DataManger pay for hints, revealed letters
 * and the bomb that hides keypad buttons. Update closes popups on presses outside them and keeps
 * the coin label current.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;


public class level18 : MonoBehaviour
{
    /// <summary>
    /// Looked up once in Start; muteBackgroundMusic calls through it.
    /// </summary>
    private Dont_kil_background_music background_Music;

    int sceneIndex;
    /// <summary>
    /// The nine fields act as ordered slots, input_1 first. Only input_9 has a change listener, so
    /// filling or clearing the last slot is what starts an answer check.
    /// </summary>
    public InputField input_1, input_2, input_3, input_4, input_5, input_6, input_7, input_8, input_9;
    public Button btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn0;

    /// <summary>
    /// Each button enters whatever its label shows, so changing a label in the scene changes the
    /// character that button types.
    /// </summary>
    public Text btn1_text, btn2_text, btn3_text, btn4_text, btn5_text, btn6_text, btn7_text, btn8_text, btn9_text, btn0_text;

    public Text coin_text;

    string inputValue;
    public GameObject passPopUP_Obj, levelClearObj;

    public GameObject PausePanelObj, hintPanelObj, adCoinPanelObj, wrongAnswerPanelObj, keyPanelObj, bookPanelObj;

    public Animator animator, passwordPad_animator, pausePad_animator;


    public AudioClip btn_click_audioClip;
    public AudioSource btn_audioSource;
    public AudioClip door_audio_clip;
    public AudioSource door_audio_source;

    public AudioClip level_clear_audioClip;
    public AudioSource level_clear_audioSource;

    public AudioClip wrong_answer_audioClip;
    public AudioSource wrong_answer_audioSource;

    public Button musicToggleButton;

    [Header("Music Sprites")]
    public Sprite music_on_sprite;
    public Sprite music_off_sprite;



    public GameObject hintSlide, hint2Slide;
    public Animator slidePanel_animator, slidehint2_animator;

    public Button hint_btn1, hint2_btn;

    public Image d_active_img;
    public GameObject active_play_panel;

    public GameObject bomb_deactivate;
    public Button bomb_Btn;


    // Start is called before the first frame update
    void Start()
    {
        // FindObjectOfType returns the first active instance it finds in the loaded scenes.
        background_Music = FindObjectOfType<Dont_kil_background_music>();
        updateIcon();
        btn_audioSource.clip = btn_click_audioClip;
        door_audio_source.clip = door_audio_clip;
        level_clear_audioSource.clip = level_clear_audioClip;
        wrong_answer_audioSource.clip = wrong_answer_audioClip;
        // ValueChangeCheck also runs when input_9 is set back to empty, by ClearFields or
        // EraseTextInputField, and returns at once in that case.
        input_9.onValueChanged.AddListener((a) =>
        {
            ValueChangeCheck();
        });
        sceneIndex = SceneManager.GetActiveScene().buildIndex;
        coin_text.text = DataManger.GetCoins().ToString();

    }

    void SubmitName(string arg0)
    {
        Debug.Log(arg0);
    }


    /// <summary>
    /// Works in two stages, each costing 40 coins. IsActive is true only while the button is active
    /// and enabled. The first press hides btn3 and btn6. Once those are hidden, the next press
    /// hides btn0 and btn9 and shows bomb_deactivate. With too few coins, or both pairs already
    /// hidden, the ad-coin panel opens instead. Example: 100 coins becomes 60, then 20, and a third
    /// press opens the ad panel.
    /// </summary>
    public void BombPressed()
    {
        if (btn3.IsActive() && btn6.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn3.gameObject.SetActive(false);
            btn6.gameObject.SetActive(false);
            DataManger.SaveCoins(DataManger.GetCoins() - 40);
            coin_text.text = DataManger.GetCoins().ToString();
        }
        else if (btn0.IsActive() && btn9.IsActive() && DataManger.GetCoins() >= 40)
        {
            btn0.gameObject.SetActive(false);
            btn9.gameObject.SetActive(false);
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


    public void ButtonOneClick()
    {
        inputValue = btn1_text.text.ToString();
        // The slot is filled before the click sound plays. If all nine slots are full, the press
        // enters nothing but the sound still plays.
        CheckEmptyField(inputValue);
        btn_audioSource.Play();
    }
    /// <summary>
    /// ActivationRoutines also shows levelClearObj on its own timer.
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
    /// Scans slots 1 to 9 and writes into the first one whose text is empty. If there is no empty
    /// slot, nothing changes. Writing into input_9 fires its listener, which triggers the password
    /// check.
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

        // Stays silent until the last slot holds text, so partial entries are never judged.
        if (input_9.text.ToString().Equals(string.Empty))
        {
            return;
        }
        else
        {
            string c1 = input_1.text.ToString();
            string c2 = input_2.text.ToString();
            string c3 = input_3.text.ToString();
            string c4 = input_4.text.ToString();
            string c5 = input_5.text.ToString();
            string c6 = input_6.text.ToString();
            string c7 = input_7.text.ToString();
            string c8 = input_8.text.ToString();
            string c9 = input_9.text.ToString();

            // Example: slots C,H,E,C,K,B,O,O,K join to "CHECKBOOK" and match. The == comparison is
            // ordinal and case-sensitive, so lowercase entries fail.
            string password = c1 + c2 + c3 + c4 + c5 + c6 + c7 + c8 + c9;

            if (password == "CHECKBOOK")
            {
                StartCoroutine(ActivationRoutines());
            }
            else
            {
                // The wrong-answer sound and vibration start at once. The coroutine shows the
                // panel and later clears the slots.
                StartCoroutine(ActivationRoutine());
                wrong_answer_audioSource.Play();
                Handheld.Vibrate();
            }


        }
    }

    // Update is called once per frame
    void Update()
    {
        // Escape, the Android back key, leaves for Home from any state, including mid-animation.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("Home");

        }

        // Runs every frame. GetMouseButton stays true while the press is held, so a held press
        // outside an open panel closes it. The password and pause panels close through their
        // animators. The other panels are deactivated at once.
        HideIfClickedOutside(passPopUP_Obj);
        HideIfClickedOutside(PausePanelObj);
        HideIfClickedOutside(hintPanelObj);
        HideIfClickedOutside(adCoinPanelObj);
        HideIfClickedOutside(keyPanelObj);
        HideIfClickedOutside(bookPanelObj);

        // Refreshed every frame, so coin changes saved elsewhere show up within a frame.
        coin_text.text = DataManger.GetCoins().ToString();


    }



    public void Home()
    {
        SceneManager.LoadScene("Home");
        btn_audioSource.Play();
    }
    public void CurrentScreen()
    {
        // Reloading the scene by name resets every slot, panel and hidden button to its scene
        // state.
        SceneManager.LoadScene("level18");
        btn_audioSource.Play();

    }
    public void GotoLevelsScreen()
    {
        SceneManager.LoadScene("levelScreen2");

        btn_audioSource.Play();
    }
    public void MoveToNextLevel()
    {
        SceneManager.LoadScene("level19");
        btn_audioSource.Play();
    }

    public void BtnClickSound()
    {
        btn_audioSource.Play();

    }


    /// <summary>
    /// Clears the last filled slot, checking from 9 down to 1. When every slot is empty, nothing
    /// happens. Clearing input_9 fires its listener, which returns early because the slot is now
    /// empty.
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
            input_9.text = string.Empty;
        }
    }

    public void PasswordPopUpAnimation()
    {

        // Trigger names must match the parameters defined on the password pad's Animator
        // Controller.
        passwordPad_animator.SetTrigger("open_popup");

    }

    /// <summary>
    /// The panel stays active after this trigger. passwordCloseAnimationCompleted deactivates it.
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
    /// The pause panel likewise stays active until pauseCloseAnimationCompleted runs.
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
    /// All three conditions must hold: a held left press, an active panel, and a pointer outside
    /// the panel's RectTransform as seen by Camera.main. Each panel passed in therefore needs a
    /// RectTransform.
    /// </summary>
    private void HideIfClickedOutside(GameObject panel)
    {
        if (Input.GetMouseButton(0) && panel.activeSelf &&

        !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {

            // Equals here compares object references, so the branch is chosen by which serialized
            // panel was passed in.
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
            else if (panel.Equals(keyPanelObj))
            {
                panel.SetActive(false);
            }
            else if (panel.Equals(bookPanelObj))
            {
                panel.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Hint 1 costs 40 coins once. After its saved state is set, the button reopens the slide for
    /// free, and also shows the hint 2 slide and hides its button if hint 2 was bought. Example: 50
    /// coins drops to 10 and the state is saved as 1. With 39 coins, the ad panel replaces the hint
    /// panel.
    /// </summary>
    public void Hintbtn()
    {

        if (DataManger.isEightteenLevelHint1Acquire())
        {
            hintSlide.gameObject.SetActive(true);

            if (DataManger.isEightteenLevelHint2Acquire())
            {
                hint2Slide.gameObject.SetActive(true);
                hint2_btn.gameObject.SetActive(false);
            }

        }
        else
        {
            if (DataManger.GetCoins() >= 40)
            {
                hintSlide.gameObject.SetActive(true);
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
                DataManger.saveEightteenLevelHint1State(1);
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

        // Hint 2 costs 60 coins once: with its saved state it opens its slide again for nothing.
        // Its button is hidden after purchase, and in Hintbtn once acquired.
        if (DataManger.isEightteenLevelHint2Acquire())
        {
            slidehint2_animator.SetTrigger("openSlide");
            hint2_btn.gameObject.SetActive(false);
        }
        else if (DataManger.GetCoins() >= 60)
        {
            slidehint2_animator.SetTrigger("openSlide");
            DataManger.SaveCoins(DataManger.GetCoins() - 60);
            coin_text.text = DataManger.GetCoins().ToString();
            DataManger.saveEightteenLevelHint2State(1);
            hint2_btn.gameObject.SetActive(false);
        }
        else
        {
            adCoinPanelObj.gameObject.SetActive(true);
            hintPanelObj.SetActive(false);
        }
    }


    /// <summary>
    /// Reveals the next answer letter into the first empty slot for 40 coins each. The letters
    /// follow the answer's order, so a reveal can sit after wrongly typed letters. Revealing into
    /// input_9 fires the check. Example: slots 1 to 3 filled and 120 coins leads to slot 4 getting
    /// "C" and 80 coins. When all slots are full, nothing is charged.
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
                input_2.text = "H";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();

            }

            else if (input_3.text.ToString().Equals(string.Empty))
            {

                input_3.text = "E";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_4.text.ToString().Equals(string.Empty))
            {

                input_4.text = "C";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_5.text.ToString().Equals(string.Empty))
            {

                input_5.text = "K";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_6.text.ToString().Equals(string.Empty))
            {

                input_6.text = "B";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_7.text.ToString().Equals(string.Empty))
            {

                input_7.text = "O";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_8.text.ToString().Equals(string.Empty))
            {

                input_8.text = "O";
                DataManger.SaveCoins(DataManger.GetCoins() - 40);
                coin_text.text = DataManger.GetCoins().ToString();
            }
            else if (input_9.text.ToString().Equals(string.Empty))
            {

                input_9.text = "K";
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
    /// Each assignment fires that field's change event. Because input_9 ends up empty, the answer
    /// check returns without judging.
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
    /// Shows the wrong-answer panel for about one second, then empties every slot for a fresh
    /// attempt.
    /// </summary>
    IEnumerator ActivationRoutine()
    {

        yield return new WaitForSeconds(0);
        wrongAnswerPanelObj.SetActive(true);
        yield return new WaitForSeconds(1);
        wrongAnswerPanelObj.SetActive(false);
        ClearFields();


    }


    /// <summary>
    /// Runs about four seconds in total. After 1s the pad closes and the door animation and sound
    /// start. After 2s more the clear screen appears. After 1s more the play panel is swapped in
    /// and progress is saved.
    /// </summary>
    IEnumerator ActivationRoutines()
    {
        yield return new WaitForSeconds(1);
        passPopUP_Obj.gameObject.SetActive(false);
        animator.SetTrigger("open");
        door_audio_source.Play();
        yield return new WaitForSeconds(2);
        levelClearObj.SetActive(true);
        yield return new WaitForSeconds(1);
        d_active_img.enabled = false;
        active_play_panel.SetActive(true);
        DataManger.SaveCurrentLevel(19);
        // The flag is read before saveEighteenLevelClear writes it. That makes the 10-coin reward
        // first-clear only. Saving the flag first would skip the reward every time.
        if (!DataManger.isEighteenLevelClear())
        {
            DataManger.SaveCoins(DataManger.GetCoins() + 10);
            coin_text.text = DataManger.GetCoins().ToString();
        }

        DataManger.saveEighteenLevelClear();

    }
    /// <summary>
    /// Toggles the music, then re-reads the mute state so the icon matches it.
    /// </summary>
    public void muteBackgroundMusic()
    {
        background_Music.ToggleSound();
        updateIcon();
    }
    public void updateIcon()
    {
        // A missing "Muted" key counts as 0, which shows the music-on sprite.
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
