using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves this object toward meter each frame. Once it arrives it waits 0.2 s, hides itself, plays
/// the coin sound and goes back to the position captured in Start, ready to fly again.
/// </summary>
public class flytometer : MonoBehaviour
{
    public GameObject meter;
    private float CurrentLerpingTime;
    private float t;
    private float LerpTime = 1f;
    private float speed = 2.5f;
    public AudioClip coins_audio_clip;
    public AudioSource coins_audio_source;
    public Text coins_text;
    private Vector3 originalPos;

    public GameObject reward_Panel;
    // Start is called before the first frame update
    void Start()
    {
        coins_audio_source.clip = coins_audio_clip;
        this.originalPos = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        t = 0f;

        LerpTime = 1;
        speed = 2.5f;

        

        // Clamp01 keeps the progress in 0..1. At speed 2.5 it reaches 1 after 0.4 s of frames.
        // With LerpTime 1, t equals this progress.
        CurrentLerpingTime = Mathf.Clamp01(CurrentLerpingTime + speed * Time.deltaTime);
        t = CurrentLerpingTime / LerpTime;

        // The lerp starts from the current position, so the object eases in. At t = 1 it lands
        // exactly on meter.
        transform.position = Vector3.Lerp(transform.position, meter.transform.position, t);
        transform.gameObject.SetActive(true);
        if (t >= 1)
        {
            StartCoroutine(ActivationRoutines());
        }
    }
    IEnumerator ActivationRoutines()
    {
        
        yield return new WaitForSeconds(.2f);

        transform.gameObject.SetActive(false);
        
        coins_audio_source.Play();

        Debug.Log("Lerping Has Finished!");

        transform.position = this.originalPos;
        CurrentLerpingTime = 0;

    }
}
