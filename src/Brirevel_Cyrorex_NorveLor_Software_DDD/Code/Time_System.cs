/*
 * Shows the match clock and, in a time match, ends the game when it reaches zero. With Tim at -10
 * it counts up from 1 like a stopwatch and writes the elapsed text to DataHandler every physics
 * step. Otherwise it counts down from Tim minutes converted to seconds. WaitASecond changes the
 * count, and the ready flag lets only one run at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class Time_System : MonoBehaviour
{
    public int Timer1;
    public TextMeshProUGUI TimeText;
    public ScoreSystem ScoreSystem;
    public bool DownOrUp;
    public bool ready = true;
    // Start is called before the first frame update
    void Start()
    {
        if(DataHandler.Tim <= -10)
        {
            Timer1 = 1;
            DownOrUp = true;
        }
        else
        {
            // Tim 3 gives 180 seconds, shown as 3:00.
            Timer1 = DataHandler.Tim * 60;
        }
    }

    void FixedUpdate()
    {
        if (ready)
        {
            StartCoroutine(WaitASecond());
        }
        // Timer1 125 gives 2 minutes and 5 seconds, formatted as 2:05.
        int minutes = Mathf.FloorToInt(Timer1 / 60F);
        int seconds = Mathf.FloorToInt(Timer1 - minutes * 60);
        string niceTime = string.Format("{0:0}:{1:00}", minutes, seconds);

        if (!DownOrUp)
        {
            TimeText.text = "Time Left:  " + niceTime;
        }
        else
        {
            TimeText.text = "Time:  " + niceTime;
        }

        // In count-up mode this runs every step and only refreshes TimeItTook; the scene change is
        // left to ScoreSystem when a player reaches the target.
        if (Timer1 <= 0 || DownOrUp == true)
        {
            print(DownOrUp);
            if (DownOrUp)
            {
                DataHandler.TimeItTook = niceTime;

                print("Timmy");
            }
            if (!DownOrUp)
            {
                DataHandler.P1Score = ScoreSystem.Player1Score;
                DataHandler.P2Score = ScoreSystem.Player2Score;
                SceneManager.LoadScene(3);
            }
        }
    }

    IEnumerator WaitASecond()
    {
        ready = false;
        if(DownOrUp == false)
        {
            Timer1--;
        }
        else
        {
            Timer1++;
        }
        // ready stays false for this second, so FixedUpdate starts no other coroutine in the
        // meantime.
        yield return new WaitForSeconds(1f);
        ready = true;
    }
    
}
