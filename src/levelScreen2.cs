/*
 * Builds the second level-select page, levels 10 to 18, from progress stored in DataManger. Start
 * asks whether each level is cleared. For every cleared one it shows that level's image and hides
 * the lock panel over the level after it. The public methods, meant to be bound to UI buttons,
 * only load scenes by name. Nothing is stored between calls, so the page is rebuilt each time its
 * scene loads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelScreen2 : MonoBehaviour
{
    public Button btn_Lev10, btn_Lev11, btn_Lev12, btn_Lev13, btn_Lev14, btn_Lev15, btn_Lev16, btn_Lev17, btn_Lev18;
    /// <summary>
    /// panel_lock19 is hidden here when level 18 is cleared, the same test levelScreen3 applies to
    /// its own panel_lock19.
    /// </summary>
    public GameObject panel_lock10, panel_lock11, panel_lock12, panel_lock13, panel_lock14, panel_lock15, panel_lock16, panel_lock17, panel_lock18, panel_lock19;
    public  Image img_Lev10, img_Lev11, img_Lev12, img_Lev13, img_Lev14, img_Lev15, img_Lev16, img_Lev17, img_Lev18;

    // Start is called before the first frame update
    void Start()
    {
        // Level 10's lock depends on level 9 from the first page, so this check only hides a lock
        // and shows no image. Start never re-locks anything; objects it does not switch keep the
        // active state set in the scene.
        if (DataManger.isNineLevelClear())
        {
            panel_lock10.gameObject.SetActive(false);
        }
        // The checks are independent. If level 12 is recorded cleared but level 11 is not,
        // panel_lock13 is hidden while panel_lock12 stays.
        if (DataManger.isTenLevelClear())
        {
            img_Lev10.gameObject.SetActive(true);
            panel_lock11.gameObject.SetActive(false);
        }
        if (DataManger.isElevenLevelClear())
        {
            img_Lev11.gameObject.SetActive(true);
            panel_lock12.gameObject.SetActive(false);
        }
        if (DataManger.isTwelveLevelClear())
        {
            img_Lev12.gameObject.SetActive(true);
            panel_lock13.gameObject.SetActive(false);
        }
        if (DataManger.isThirteenLevelClear())
        {
            img_Lev13.gameObject.SetActive(true);
            panel_lock14.gameObject.SetActive(false);
        }
        if (DataManger.isFourteenLevelClear())
        {
            img_Lev14.gameObject.SetActive(true);
            panel_lock15.gameObject.SetActive(false);
        }
        if (DataManger.isFifteenLevelClear())
        {
            img_Lev15.gameObject.SetActive(true);
            panel_lock16.gameObject.SetActive(false);
        }
        if (DataManger.isSixteenLevelClear())
        {
            img_Lev16.gameObject.SetActive(true);
            panel_lock17.gameObject.SetActive(false);
        }
        if (DataManger.isSeventeenLevelClear())
        {
            img_Lev17.gameObject.SetActive(true);
            panel_lock18.gameObject.SetActive(false);
        }
        if (DataManger.isEighteenLevelClear())
        {
            img_Lev18.gameObject.SetActive(true);
            panel_lock19.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BackScreen()
    {
        // The first page's scene is named "levels", not levelScreen1.
        SceneManager.LoadScene("levels");
    }

    public void NextScreen()
    {
        SceneManager.LoadScene("levelScreen3");
    }

    public void Level10()
    {
        SceneManager.LoadScene("level10");
    }
    public void Level11()
    {
        SceneManager.LoadScene("level11");
    }
    public void Level12()
    {
        SceneManager.LoadScene("level12");
    }
    public void Level13()
    {
        SceneManager.LoadScene("level13");
    }
    public void Level14()
    {
        SceneManager.LoadScene("level14");
    }
    public void Level15()
    {
        SceneManager.LoadScene("level15");
    }
    public void Level16()
    {
        SceneManager.LoadScene("level16");
    }
    public void Level17()
    {
        SceneManager.LoadScene("level17");
    }
    public void Level18()
    {
        SceneManager.LoadScene("level18");
    }
}
