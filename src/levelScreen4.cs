/*
 * Builds the fourth level-select page, levels 28 to 36, from DataManger's cleared flags. For each
 * cleared level Start shows its img_Lev image and hides the lock on the next level. The exception
 * is level 36, whose following level lives on levelScreen5. The navigation methods load the
 * neighbouring pages or a single level scene by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelScreen4 : MonoBehaviour
{
    public Button btn_Lev28, btn_Lev29, btn_Lev30, btn_Lev31, btn_Lev32, btn_Lev33, btn_Lev34, btn_Lev35, btn_Lev36;
    /// <summary>
    /// There are only nine lock panels, 28 to 36, so nothing here can unlock level 37.
    /// </summary>
    public GameObject panel_lock28, panel_lock29, panel_lock30, panel_lock31, panel_lock32, panel_lock33, panel_lock34, panel_lock35, panel_lock36;
    public  Image img_Lev28, img_Lev29, img_Lev30, img_Lev31, img_Lev32, img_Lev33, img_Lev34, img_Lev35, img_Lev36;


    // Start is called before the first frame update
    void Start()
    {
        // Level 28 opens when level 27, shown on levelScreen3, is cleared; no image is shown for
        // 27 on this page.
        if (DataManger.isTwentySevenLevelClear())
        {
            panel_lock28.gameObject.SetActive(false);
        }
        if (DataManger.isTwentyEightLevelClear())
        {
            img_Lev28.gameObject.SetActive(true);
            panel_lock29.gameObject.SetActive(false);
        }
        if (DataManger.isTwentyNineLevelClear())
        {
            img_Lev29.gameObject.SetActive(true);
            panel_lock30.gameObject.SetActive(false);
        }
        if (DataManger.isThirtyLevelClear())
        {
            img_Lev30.gameObject.SetActive(true);
            panel_lock31.gameObject.SetActive(false);
        }
        if (DataManger.isThirtyoneLevelClear())
        {
            img_Lev31.gameObject.SetActive(true);
            panel_lock32.gameObject.SetActive(false);
        }
            
          // Each block reads one flag and touches only its own image and the next lock, so
          // clearing order does not matter. A set flag for 33 hides panel_lock34 even if 32 is not
          // cleared.
          if (DataManger.isThirtytwoLevelClear())
            {
                img_Lev32.gameObject.SetActive(true);
                panel_lock33.gameObject.SetActive(false);
            }
          if (DataManger.isThirtythreeLevelClear())
            {
                img_Lev33.gameObject.SetActive(true);
                panel_lock34.gameObject.SetActive(false);
            }
          if (DataManger.isThirtyfourLevelClear())
            {
                img_Lev34.gameObject.SetActive(true);
                panel_lock35.gameObject.SetActive(false);
            }
          if (DataManger.isThirtyfiveLevelClear())
            {
                img_Lev35.gameObject.SetActive(true);
                panel_lock36.gameObject.SetActive(false);
            }
        // This is the last level on the page, so only its image is shown; levelScreen5 hides
        // panel_lock37 on the same flag.
        if (DataManger.isThirtysixLevelClear())
        {
            img_Lev36.gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BackScreen()
    {
        SceneManager.LoadScene("levelScreen3");
    }

    public void NextScreen()
    {
        // Pages chain by scene name: back goes to levelScreen3 and forward to levelScreen5.
        SceneManager.LoadScene("levelScreen5");
    }

    public void Level28()
    {
        SceneManager.LoadScene("level28");
    }
    public void Level29()
    {
        SceneManager.LoadScene("level29");
    }
    public void Level30()
    {
        SceneManager.LoadScene("level30");
    }
    public void Level31()
    {
        SceneManager.LoadScene("level31");
    }
    public void Level32()
    {
        SceneManager.LoadScene("level32");
    }
    public void Level33()
    {
        SceneManager.LoadScene("level33");
    }
    public void Level34()
    {
        SceneManager.LoadScene("level34");
    }
    public void Level35()
    {
        SceneManager.LoadScene("level35");
    }
    public void Level36()
    {
        SceneManager.LoadScene("level36");
    }

}
