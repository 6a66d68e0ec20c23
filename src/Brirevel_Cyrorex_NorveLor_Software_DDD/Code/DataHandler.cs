/*
 * Static storage that outlives scene loads. It carries the menu settings into the match, and the
 * final scores and elapsed time into the result screen. Each property passes straight through to a
 * public static field, so writing either the property or its field changes the same value.
 */
using UnityEngine;

public static class DataHandler
{
    public static int P1ScoreN;
    public static int P2ScoreN;

    public static int Diffculty;
    public static int Time;
    public static int PointsToWin;
    public static string TimeItTookN;

    public static int P1Score
    {
        get { return P1ScoreN; }
        set { P1ScoreN = value; }

    }

    public static int P2Score
    {
        get { return P2ScoreN; }
        set { P2ScoreN = value; }
    }


    public static int Dif
    {
        get { return Diffculty; }
        set { Diffculty = value; }
    }

    public static int Tim
    {
        get { return Time; }
        set { Time = value; }
    }

    public static string TimeItTook
    {
        get { return TimeItTookN; }
        set { TimeItTookN = value; }
    }

    public static int Points
    {
        get { return PointsToWin; }
        set { PointsToWin = value; }
    }
}
