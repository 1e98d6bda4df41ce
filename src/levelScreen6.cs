/*
 * Builds the last level-select page, levels 46 to 50, which links back to levelScreen5 but has no
 * forward link. Start shows the image for each cleared level and hides the next level's lock,
 * reading every flag from DataManger.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class levelScreen6 : MonoBehaviour
{
    public Button btn_Lev46, btn_Lev47, btn_Lev48, btn_Lev49, btn_Lev50;
    public GameObject panel_lock46, panel_lock47, panel_lock48, panel_lock49, panel_lock50;
    public  Image img_Lev46, img_Lev47, img_Lev48, img_Lev49, img_Lev50;


    // Start is called before the first frame update
    void Start()
    {
        // Level 46 opens when level 45 from the previous page is cleared, so this check only lifts
        // a lock.
        if (DataManger.isFourtyfiveLevelClear())
        {
            panel_lock46.gameObject.SetActive(false);
        }
        if (DataManger.isFourtysixLevelClear())
        {
            img_Lev46.gameObject.SetActive(true);
            panel_lock47.gameObject.SetActive(false);
        }
        if (DataManger.isFourtysevenLevelClear())
        {
            img_Lev47.gameObject.SetActive(true);
            panel_lock48.gameObject.SetActive(false);
        }
        if (DataManger.isFourtyeightLevelClear())
        {
            img_Lev48.gameObject.SetActive(true);
            panel_lock49.gameObject.SetActive(false);
        }
        if (DataManger.isFourtynineLevelClear())
        {
            img_Lev49.gameObject.SetActive(true);
            panel_lock50.gameObject.SetActive(false);
        }
        // No lock panel exists past panel_lock50, so this block only shows img_Lev50.
        if (DataManger.isFiftyLevelClear())
        {
            img_Lev50.gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BackScreen()
    {
        // Back returns to levelScreen5, the only link out of this page besides the level scenes.
        SceneManager.LoadScene("levelScreen5");
    }
    

    public void Level46()
    {
        SceneManager.LoadScene("level46");
    }
    public void Level47()
    {
        SceneManager.LoadScene("level47");
    }
    public void Level48()
    {
        SceneManager.LoadScene("level48");
    }
    public void Level49()
    {
        SceneManager.LoadScene("level49");
    }
    public void Level50()
    {
        SceneManager.LoadScene("level50");
    }

}
