using UnityEngine;
using UnityEngine.UI;

public class coin_flip : MonoBehaviour
{
    public GameObject meter,coins;
    private float LerpTime = 1;
    private float speed = 2.5f;
    private float CurrentLerpingTime,t;
    public AudioClip coins_audio_clip;
    public AudioSource coins_audio_source;
    public Text coins_text;

    // Start is called before the first frame update
    void Start ()
    {
       
        coins_audio_source.clip = coins_audio_clip;
    }

    // Update is called once per frame
    void Update()
    {
        CoinCollect();
    }

    public void  CoinCollect()
    {
        // Progress is clamped to 0..1 and reset on arrival. At speed 2.5 the coin arrives after
        // 0.4 s, and a re-enabled coin flies again.
        CurrentLerpingTime = Mathf.Clamp01(CurrentLerpingTime + speed * Time.deltaTime);
        t = CurrentLerpingTime / LerpTime;
        // Lerping from the current position eases the coin as it nears the meter.
        transform.position = Vector3.Lerp(transform.position,meter.transform.position, t);
        if (t >= 1f)
        {
            transform.gameObject.SetActive(false);
            CurrentLerpingTime = 0;
            coins_audio_source.Play();
            Debug.Log("Lerping Has Finished!");
        }
        
    }

}
