/*
 * Hides an image and shows a play panel when this object collides with something tagged
 * activeBomb, and offers two buttons that each leave the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class active_bomb_16_de_lvl21 : MonoBehaviour
{
    public Image d_active_img;
    public GameObject active_play_panel;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnCollisionEnter(Collision collision)
    {
        print("collion............");
        if (collision.collider.CompareTag("activeBomb"))
        {
            d_active_img.enabled = false;
            active_play_panel.SetActive(true);

        }
    }
    /// <summary>
    /// Both buttons save 22 as the current level before loading a scene, so either exit records the
    /// same progress.
    /// </summary>
    public void nextLevelPlayButton()
    {
        DataManger.SaveCurrentLevel(22);
        SceneManager.LoadScene("23");

    }
    public void levelScreenButton()
    {
        DataManger.SaveCurrentLevel(22);
        SceneManager.LoadScene("levelScreen3");
    }
}
