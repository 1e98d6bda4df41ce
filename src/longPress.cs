/*
 * Turns a press held for requiredHoldTime seconds into a long click. The pointer handlers only set
 * or clear a flag. Update adds each frame's time while the flag is set and fires onLongClick and
 * "button_pressed" once the total reaches the limit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class longPress : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    [SerializeField]
    private float requiredHoldTime = 2f;

    public UnityEvent onLongClick;
    private bool pointerDown;
    private float pointerDownTimer;
    public Animator slide_animator;

    public GameObject slider_pannel;


    public void OnPointerDown(PointerEventData eventData)
    {
        pointerDown = true;
        Debug.Log("OnPointerDown");
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Reset();
        Debug.Log("OnPointerUp");

    }

    void Update()
    {
        if (pointerDown)
        {
            pointerDownTimer += Time.deltaTime;
            // At a steady 60 fps with the default 2 seconds this fires after about 120 frames.
            // Releasing sooner resets the count to zero.
            if (pointerDownTimer >= requiredHoldTime)
            {
                if (onLongClick != null)
                    onLongClick.Invoke();

                slide_animator.SetTrigger("button_pressed");
                Reset();

            }
        }
    }

    private void Reset()
    {
        pointerDown = false;
        pointerDownTimer = 0;
        onAnimationExit();
    }

    public void onAnimationExit()
    {
        slide_animator.SetTrigger("button_release");
    }

}
