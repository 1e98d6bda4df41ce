/*
 * Builds the fifth level-select page, levels 37 to 45. Start turns each cleared flag from
 * DataManger into a visible img_Lev image and a hidden lock on the following level. The public
 * methods load scenes by name to move between pages or start one of the nine levels.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelScreen5 : MonoBehaviour
{
    public Button btn_Lev37, btn_Lev38, btn_Lev39, btn_Lev40, btn_Lev41, btn_Lev42, btn_Lev43, btn_Lev44, btn_Lev45;
    public GameObject panel_lock37, panel_lock38, panel_lock39, panel_lock40, panel_lock41, panel_lock42, panel_lock43, panel_lock44, panel_lock45;
    public  Image img_Lev37, img_Lev38, img_Lev39, img_Lev40, img_Lev41, img_Lev42, img_Lev43, img_Lev44, img_Lev45;


    // Start is called before the first frame update
    void Start()
    {
        // Level 37's lock is lifted by level 36, the last level of levelScreen4, which on that
        // page only shows its image.
        if (DataManger.isThirtysixLevelClear())
        {
            panel_lock37.gameObject.SetActive(false);
        }
        // Example: if DataManger reports 37, 38 and 39 cleared, images 37 to 39 show and locks 38
        // to 40 hide. Level 41 stays locked unless level 40's flag is set.
        if (DataManger.isThirtysevenLevelClear())
        {
            img_Lev37.gameObject.SetActive(true);
            panel_lock38.gameObject.SetActive(false);
        }
        if (DataManger.isThirtyeightLevelClear())
        {
            img_Lev38.gameObject.SetActive(true);
            panel_lock39.gameObject.SetActive(false);
        }
        if (DataManger.isThirtynineLevelClear())
        {
            img_Lev39.gameObject.SetActive(true);
            panel_lock40.gameObject.SetActive(false);
        }
        if (DataManger.isFourtyLevelClear())
        {
            img_Lev40.gameObject.SetActive(true);
            panel_lock41.gameObject.SetActive(false);
        }
        if (DataManger.isFourtyoneLevelClear())
        {
            img_Lev41.gameObject.SetActive(true);
            panel_lock42.gameObject.SetActive(false);
        }
        if (DataManger.isFourtytwoLevelClear())
        {
            img_Lev42.gameObject.SetActive(true);
            panel_lock43.gameObject.SetActive(false);
        }
        if (DataManger.isFourtythreeLevelClear())
        {
            img_Lev43.gameObject.SetActive(true);
            panel_lock44.gameObject.SetActive(false);
        }
        if (DataManger.isFourtyfourLevelClear())
        {
            img_Lev44.gameObject.SetActive(true);
            panel_lock45.gameObject.SetActive(false);
        }
        // Level 45's successor is on levelScreen6, which tests this same flag for panel_lock46, so
        // here only the image changes.
        if (DataManger.isFourtyfiveLevelClear())
        {
            img_Lev45.gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BackScreen()
    {
        SceneManager.LoadScene("levelScreen4");
    }

    public void NextScreen()
    {
        // levelScreen6 has no NextScreen, so the chain of pages ends there.
        SceneManager.LoadScene("levelScreen6");
    }

    public void Level37()
    {
        // Each handler loads "level" followed by its number as a fixed string, so a renamed scene
        // needs the matching string changed here.
        SceneManager.LoadScene("level37");
    }
    public void Level38()
    {
        SceneManager.LoadScene("level38");
    }
    public void Level39()
    {
        SceneManager.LoadScene("level39");
    }
    public void Level40()
    {
        SceneManager.LoadScene("level40");
    }
    public void Level41()
    {
        SceneManager.LoadScene("level41");
    }
    public void Level42()
    {
        SceneManager.LoadScene("level42");
    }
    public void Level43()
    {
        SceneManager.LoadScene("level43");
    }
    public void Level44()
    {
        SceneManager.LoadScene("level44");
    }
    public void Level45()
    {
        SceneManager.LoadScene("level45");
    }
}
