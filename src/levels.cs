/*
 * Builds the first level-select page, levels 1 to 9, and links to the home scene and the second
 * page. Start checks DataManger's cleared flags one by one. Each cleared level gets its img_Lev
 * image shown and the lock on the following level hidden. Level 1 has no lock panel, so this code
 * never locks it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class levels : MonoBehaviour
{
    public Button btn_Lev1, btn_Lev2, btn_Lev3, btn_Lev4, btn_Lev5, btn_Lev6, btn_Lev7, btn_Lev8, btn_Lev9;
    /// <summary>
    /// Lock panels start at level 2 and end at panel_lock10, which is hidden when level 9 is
    /// cleared; levelScreen2 tests the same flag for its own panel_lock10.
    /// </summary>
    public GameObject panel_lock2, panel_lock3, panel_lock4, panel_lock5, panel_lock6, panel_lock7, panel_lock8, panel_lock9, panel_lock10;
    public Image img_Lev1, img_Lev2, img_Lev3, img_Lev4, img_Lev5, img_Lev6, img_Lev7, img_Lev8, img_Lev9;


    // Start is called before the first frame update
    void Start()
    {
        // Unlike the later pages, the first block here shows an image as well as lifting a lock,
        // because no earlier page handles level 1.
        if (DataManger.isFirstLevelClear())
        {
            img_Lev1.gameObject.SetActive(true);
            panel_lock2.gameObject.SetActive(false);
        }
        if (DataManger.isSecondLevelClear())
        {
            img_Lev2.gameObject.SetActive(true);
            panel_lock3.gameObject.SetActive(false);

        }
        if (DataManger.isThirdLevelClear())
        {
            img_Lev3.gameObject.SetActive(true);
            panel_lock4.gameObject.SetActive(false);
        }
        if (DataManger.isFourLevelClear())
        {
            img_Lev4.gameObject.SetActive(true);
            panel_lock5.gameObject.SetActive(false);
        }
        if (DataManger.isFiveLevelClear())
        {
            img_Lev5.gameObject.SetActive(true);
            panel_lock6.gameObject.SetActive(false);
        }
        if (DataManger.isSixLevelClear())
        {
            img_Lev6.gameObject.SetActive(true);
            panel_lock7.gameObject.SetActive(false);
        }
        if (DataManger.isSevenLevelClear())
        {
            img_Lev7.gameObject.SetActive(true);
            panel_lock8.gameObject.SetActive(false);

        }
        if (DataManger.isEightLevelClear())
        {
            img_Lev8.gameObject.SetActive(true);
            panel_lock9.gameObject.SetActive(false);

        }
        if (DataManger.isNineLevelClear())
        {
            img_Lev9.gameObject.SetActive(true);
            panel_lock10.gameObject.SetActive(false);
        }


    }

    // Update is called once per frame
    void Update()
    {

    }
    public void LevelsScreen1()
    {
        // Reloads this same scene, which reruns Start and rebuilds the page from DataManger.
        SceneManager.LoadScene("levels");
    }
    public void LevelsScreen2()
    {
        SceneManager.LoadScene("levelScreen2");
    }

    public void HomeScreen()
    {
        SceneManager.LoadScene("Home");
    }
    public void level1()
    {
        // Each handler passes a fixed scene name, and that scene must be in the build settings for
        // the load to succeed.
        SceneManager.LoadScene("level1");
    }
    public void level2()
    {
        SceneManager.LoadScene("Level2");
    }
    public void level3()
    {
        SceneManager.LoadScene("level3");
    }
    public void level4()
    {
        SceneManager.LoadScene("level4");
    }
    public void level5()
    {
        SceneManager.LoadScene("level5");
    }
    public void level6()
    {
        SceneManager.LoadScene("level6");
    }
    public void level7()
    {
        SceneManager.LoadScene("level7");
    }
    public void level8()
    {
        SceneManager.LoadScene("level8");
    }
    public void level9()
    {
        SceneManager.LoadScene("level9");
    }


}
