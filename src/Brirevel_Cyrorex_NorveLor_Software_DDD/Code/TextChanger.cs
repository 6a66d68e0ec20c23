/*
 * Fills the result screen from DataHandler. It names the winner, or a tie, from the two stored
 * scores, lists both scores, and picks a settings summary according to which limit holds the -10
 * marker.
 */
using UnityEngine;
using TMPro;

public class TextChanger : MonoBehaviour
{
    public TextMeshProUGUI TextWin;
    public TextMeshProUGUI TextScore;
    public TextMeshProUGUI TextSetting;
    void Start()
    {
        print(DataHandler.P1Score + " " + DataHandler.P2Score);
        // Equal scores, including 0 to 0 when time runs out, fall through to the tie text.
        if (DataHandler.P1Score > DataHandler.P2Score)
        {
            TextWin.text = "Player 1 Win!";
            print("Beep");
        }
        else if(DataHandler.P2Score > DataHandler.P1Score)
        {
            TextWin.text = "Player 2 Win!";
            print("Boop");
        }
        else
        {
            TextWin.text = "It Was A Tie!";
        }
        TextScore.text = "Score:" +
        "\r\n " + 
        "\r\nPlayer 1: " 
        + DataHandler.P1Score + 
        "\r\n " + 
        "\r\nPlayer 2:" +
        "\r\n" + DataHandler.P2Score;

        // Points at -10 means a time-limited match, so the stored minutes are shown; Tim at -10
        // means a points match, so the elapsed time written by Time_System is shown.
        if (DataHandler.Points <= -10)
        {
            TextSetting.text = "Setting:" +
        "\r\n " +
        "\r\nWin Condition:" +
        "\r\nPoints" +
        "\r\n " +
        "\r\nTime: " +
        "\r\n" + DataHandler.Tim + " Minute";
        }

        else if (DataHandler.Tim <= -10)
        {
            print(DataHandler.TimeItTook);
            TextSetting.text = "Setting:" +
        "\r\n " +
        "\r\nWin Condition:" +
        "\r\nTime" +
        "\r\n " +
        "\r\nTime It Took:" +
        "\r\n" + DataHandler.TimeItTook + " Minute";
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
