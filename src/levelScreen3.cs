/*
 * Builds the third level-select page, levels 19 to 27, the same way as the page before it. Start
 * reads each cleared flag from DataManger, shows the matching img_Lev image and hides the lock on
 * the next level. BackScreen and NextScreen link to levelScreen2 and levelScreen4, and each LevelN
 * method opens one level scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelScreen3 : MonoBehaviour
{
    public Button btn_Lev19, btn_Lev20, btn_Lev21, btn_Lev22, btn_Lev23, btn_Lev24, btn_Lev25, btn_Lev26, btn_Lev27;
    /// <summary>
    /// The tenth panel, panel_lock28, is hidden when level 27 is cleared; levelScreen4 runs the
    /// same test for its own panel_lock28.
    /// </summary>
    public GameObject panel_lock19, panel_lock20, panel_lock21, panel_lock22, panel_lock23, panel_lock24, panel_lock25, panel_lock26, panel_lock27, panel_lock28;
    public Image img_Lev19, img_Lev20, img_Lev21, img_Lev22, img_Lev23, img_Lev24, img_Lev25, img_Lev26, img_Lev27;

    // Start is called before the first frame update
    void Start()
    {
        // Level 19's unlock hangs on level 18, which sits on the previous page, so only the lock
        // changes here.
        if (DataManger.isEighteenLevelClear())
        {
            panel_lock19.gameObject.SetActive(false);
        }
        // Example: with levels 19 and 20 cleared, img_Lev19 and img_Lev20 appear and locks 20 and
        // 21 go. Lock 22 and later stay unless their own predecessor flags are set, since no block
        // reads another block's result.
        if (DataManger.isNineteenLevelClear())
        {
            img_Lev19.gameObject.SetActive(true);
            panel_lock20.gameObject.SetActive(false);
        }
        if (DataManger.isTwentyLevelClear())
        {
            img_Lev20.gameObject.SetActive(true);
            panel_lock21.gameObject.SetActive(false);
        }
        if (DataManger.isTwentyOneLevelClear())
        {
            img_Lev21.gameObject.SetActive(true);
            panel_lock22.gameObject.SetActive(false);
        }
        if (DataManger.isTwentyTwoLevelClear())
        {
            img_Lev22.gameObject.SetActive(true);
            panel_lock23.gameObject.SetActive(false);
        }
        if (DataManger.isTwentyThreeLevelClear())
        {
            img_Lev23.gameObject.SetActive(true);
            panel_lock24.gameObject.SetActive(false);
        }
        if (DataManger.isTwentyFourLevelClear())
        {
            img_Lev24.gameObject.SetActive(true);
            panel_lock25.gameObject.SetActive(false);
        }
        if (DataManger.isTwentyFiveLevelClear())
        {
            img_Lev25.gameObject.SetActive(true);
            panel_lock26.gameObject.SetActive(false);
        }
        if (DataManger.isTwentySixLevelClear())
        {
            img_Lev26.gameObject.SetActive(true);
            panel_lock27.gameObject.SetActive(false);
        }
        if (DataManger.isTwentySevenLevelClear())
        {
            img_Lev27.gameObject.SetActive(true);
            panel_lock28.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BackScreen()
    {
        SceneManager.LoadScene("levelScreen2");
    }

    public void NextScreen()
    {
        SceneManager.LoadScene("levelScreen4");
    }

    public void Level19()
    {
        // Each level method passes a literal scene name, so Level19 loads "level19". That name
        // must match a scene in the build settings or the load fails.
        SceneManager.LoadScene("level19");
    }
    public void Level20()
    {
        SceneManager.LoadScene("level20");
    }
    public void Level21()
    {
        SceneManager.LoadScene("level21");
    }
    public void Level22()
    {
        SceneManager.LoadScene("level22");
    }
    public void Level23()
    {
        SceneManager.LoadScene("level23");
    }
    public void Level24()
    {
        SceneManager.LoadScene("level24");
    }
    public void Level25()
    {
        SceneManager.LoadScene("level25");
    }
    public void Level26()
    {
        SceneManager.LoadScene("level26");
    }
    public void Level27()
    {
        SceneManager.LoadScene("level27");
    }
}
