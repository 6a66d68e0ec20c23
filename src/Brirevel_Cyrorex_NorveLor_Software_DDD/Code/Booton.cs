/*
 * Drives the match setup menu. It reads the difficulty and win-condition dropdowns and the time
 * and point fields, stores them in the static DataHandler, then loads scene 1. A value of -10
 * marks the limit that is not used, which ScoreSystem, Time_System and TextChanger detect with <=
 * -10. ShowOrHider and ChangeTextInfo relabel the form as the dropdowns change, and Gbug is shown
 * only for the combined condition.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Booton : MonoBehaviour
{
    public TMP_Dropdown DiffcultyValue;
    public TMP_Dropdown WinCondition;
    public TextMeshProUGUI InfoText1S;
    public GameObject Gbug;
    public TextMeshProUGUI text1;
    public TextMeshProUGUI text2;
    public TMP_InputField TimeField;
    public TMP_InputField PointField;

    void Start()
    {

    }


    void Update()
    {
        
    }

    public void start1()
    {
        // If TimeField is not an int, nothing is saved and no scene loads; because && binds
        // tighter than ||, PointField is only checked when the win condition is 2.
        if (!int.TryParse(TimeField.text, out int field) || !int.TryParse(PointField.text, out int points) && WinCondition.value == 2)
        {
            return;
        }
        DataHandler.Dif = DiffcultyValue.value;
        if (WinCondition.value == 0)
        {
            // Condition 0 is a time limit only, with the single field read as minutes.
            DataHandler.Points = -10;
            DataHandler.Tim = field;
        }
        else if (WinCondition.value == 1)
        {
            DataHandler.Tim = -10;
            // Condition 1 reads the same field as points to win, so typing 5 makes the first
            // player to 5 the winner.
            DataHandler.Points = field;
        }
        else if (WinCondition.value == 2)
        {
            DataHandler.Tim = field;
            DataHandler.Points = points;
        }

        SceneManager.LoadScene(1);
    }

    public void ChangeTextInfo()
    {
        if(DiffcultyValue.value == 0)
        {
            InfoText1S.text = "Info: Easy Reduce The Speed Of The Other Player Significantly";
        }
        else if (DiffcultyValue.value == 1)
        {
            InfoText1S.text = "Info: Normal Reduce The Speed Of The Other Player By Few Points";
        }
        else if (DiffcultyValue.value == 2)
        {
            InfoText1S.text = "Info: Hard Make The Speed Of The Other Player And Yours The Same"; 
        }
    }

    public void ShowOrHider()
    {
        if (WinCondition.value == 0)
        {
            text1.text = "Time:";
            text2.text = "Minute";
            Gbug.SetActive(false);
        }
        else if(WinCondition.value == 1)
        {
            text1.text = "Points To Win:";
            text2.text = "Points";
            Gbug.SetActive(false);
        }    
        else if(WinCondition.value == 2)
        {
            text1.text = "Time:";
            text2.text = "Minute";
            Gbug.SetActive(true);
        }
    }

}
