/*
 * Counts mytime down each frame and shows it as minutes:seconds on the Text component of this
 * object. When it runs out, it calls CanvasScript.Instance.levelFail once.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerCounter : MonoBehaviour
{
    public float mytime = 1000;
    float TimerForMinutes;
    float TimerForSeconds;
    Text TimerMinutesText;
    bool check = true;

    void Start()
    {
        TimerMinutesText = this.gameObject.GetComponent<Text>();
    }

    void Update()
    {

        if (mytime > 0.4)
        {
            mytime -= Time.deltaTime;

            TimerForMinutes = Mathf.Floor(mytime / 60);
            // For example, 1000 s gives 16 minutes and 40 seconds, shown as "16:40".
            TimerForSeconds = Mathf.Floor(mytime % 60);

            TimerMinutesText.text = TimerForMinutes.ToString("00") + ":" + TimerForSeconds.ToString("00");    
        }

        else if (mytime < 0.5 && check == true)
        {
            CanvasScript.Instance.levelFail();
            check = false;
        }
    }
}
