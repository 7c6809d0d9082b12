/*
 * Door trigger. On player contact it plays TP_men forward and, when that finishes, plays TS_men
 * from its start. Two seconds later recover plays both backward after clearing the finish
 * callback.
 */
using UnityEngine;

public class menjiguang : MonoBehaviour
{
    public TweenPosition TP_men;
    public TweenScale TS_men;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            TP_men.SetOnFinished(Hide);
            TP_men.Play(true);
            Invoke("recover", 2.0f);
        }

    }

    void Hide()
    {
        TS_men.ResetToBeginning();
        TS_men.Play(true);
    }

    void recover()
    {
        TS_men.Play(false);
        // Clearing the callback keeps the reverse position tween from starting Hide again.
        TP_men.onFinished.Clear(); 
        TP_men.Play(false);
    }
}
