/*
 * Counts points for both players and updates the score text. Once a player reaches WinScore, it
 * copies both scores into DataHandler and loads scene 3. The ball calls the two add methods by
 * SendMessage when it hits a death wall, and the same GameObject also receives PowerUp_Reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class ScoreSystem : MonoBehaviour
{

    public int Player1Score = 0;
    public int Player2Score = 0;
    public int WinScore = 1;
    public Text Text;
    public TextMeshProUGUI TextMeshProText;
    // Start is called before the first frame update
    void Start()
    {
        // Points at -10 marks a time-only match, so a 999 target keeps scoring from ending it and
        // the timer decides instead.
        if (DataHandler.Points <= -10)
        {
            WinScore = 999;
        }
        else
        {
            WinScore = DataHandler.Points;
        }
        
        // When Tim is the unused -10, Points holds the target, so WinScore takes that value here
        // as well.
        if(DataHandler.Tim <= -10)
        {
            WinScore = DataHandler.Points;
        }
        

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Player1ScoreAdd()
    {
        Player1Score++;


        TextMeshProText.text = "Player 1: " + Player1Score + " VS Player 2: " + Player2Score;
        // Both players are checked after each point, and the scores are saved before the load so
        // the result screen can read them.
        if (Player2Score >= WinScore)
        {
            DataHandler.P1Score = Player1Score;
            DataHandler.P2Score = Player2Score;
            TextMeshProText.text = "Player2 Wins With " + Player2Score + " Points";
            SceneManager.LoadScene(3);
        }
        if (Player1Score >= WinScore)
        {
            DataHandler.P1Score = Player1Score;
            DataHandler.P2Score = Player2Score;
            TextMeshProText.text = "Player1 Wins With " + Player1Score + " Points";
            SceneManager.LoadScene(3);
        }

    }

    public void Player2ScoreAdd()
    {
        Player2Score++;
        TextMeshProText.text = "Player 1: " + Player1Score + " VS Player 2: " + Player2Score;
        if (Player2Score >= WinScore)
        {
            DataHandler.P1Score = Player1Score;
            DataHandler.P2Score = Player2Score;
            print(DataHandler.P2Score);
            TextMeshProText.text = "Player2 Wins With " + Player2Score + " Points";
            SceneManager.LoadScene(3);
        }
        if (Player1Score >= WinScore)
        {
            DataHandler.P1Score = Player1Score;
            DataHandler.P2Score = Player2Score;
            print(DataHandler.P2Score);
            TextMeshProText.text = "Player1 Wins With " + Player1Score + " Points";
            SceneManager.LoadScene(3);
        }
    }
}
