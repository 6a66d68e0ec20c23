// The game's jobs, run through the example's scenes. The engine's state is static: one class, one test at a time.
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    static int Scene()
    {
        return SceneManager.GetActiveScene().buildIndex;
    }

    static T Find<T>(string name)
    {
        return Engine.objects.Find(g => g.name == name).GetComponent<T>();
    }

    static void Open(int scene)
    {
        Game.Start();
        SceneManager.LoadScene(scene);
        Engine.Run(2);
    }

    [Fact]
    public void MenuButtonsOpenTheirScreensOnceTheClickEnds()
    {
        Game.Start();
        Game.Type("Start", "wait 5");
        Assert.Equal(0, Scene());
        Game.Type("wait 20");
        Assert.Equal(4, Scene());

        Game.Start();
        Game.Type("Help", "wait 30");
        Assert.Equal(2, Scene());
        Game.Type("Start", "wait 30");
        Assert.Equal(4, Scene());

        Game.Start();
        Game.Type("Settings", "wait 30");
        Assert.Equal(5, Scene());

        Game.Start();
        Game.Type("Quit");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void SetupShowsItsChoicesAndStoresTheMatch()
    {
        Open(4);
        foreach (var (difficulty, name) in new[] { (0, "Easy"), (1, "Normal"), (2, "Hard") })
        {
            Game.Type("Difficulty " + difficulty);
            Assert.StartsWith("Info: " + name + " ", Find<TextMeshProUGUI>("InfoText").text);
        }

        var pointField = Engine.objects.Find(g => g.name == "PointField");
        Game.Type("WinCondition 2");
        Assert.Equal("Time:", Find<TextMeshProUGUI>("FieldLabel").text);
        Assert.True(pointField.activeSelf);
        Game.Type("WinCondition 1");
        Assert.Equal("Points To Win:", Find<TextMeshProUGUI>("FieldLabel").text);
        Assert.Equal("Points", Find<TextMeshProUGUI>("FieldUnit").text);
        Assert.False(pointField.activeSelf);
        Game.Type("WinCondition 0");
        Assert.Equal("Minute", Find<TextMeshProUGUI>("FieldUnit").text);
        Assert.False(pointField.activeSelf);

        Game.Type("Play", "wait 1");
        Assert.Equal(4, Scene());

        foreach (var (winCondition, time, points) in new[] { (0, 3, -10), (1, -10, 3), (2, 3, 7) })
        {
            Open(4);
            Game.Type("Difficulty 1", "WinCondition " + winCondition, "Time 3", "Points 7", "Play", "wait 1");
            Assert.Equal(1, Scene());
            Assert.Equal((1, time, points), (DataHandler.Dif, DataHandler.Tim, DataHandler.Points));
        }
    }

    [Fact]
    public void ResultsShowTheWinnerTheScoresAndTheSetting()
    {
        DataHandler.Timmy = "0:42";
        foreach (var (p1, p2, time, points, win, setting) in new[]
        {
            (3, 1, 2, -10, "Player 1 Win!", "\r\nTime: \r\n2 Minute"),
            (1, 3, -10, 3, "Player 2 Win!", "\r\nTime It Took:\r\n0:42 Minute"),
            (2, 2, 2, 2, "It Was A Tie!", ""),
        })
        {
            (DataHandler.P1Score, DataHandler.P2Score, DataHandler.Tim, DataHandler.Points) = (p1, p2, time, points);
            Open(3);
            Assert.Equal(win, Find<TextMeshProUGUI>("Win").text);
            Assert.Equal("Score:\r\n \r\nPlayer 1: " + p1 + "\r\n \r\nPlayer 2:\r\n" + p2, Find<TextMeshProUGUI>("ScoreBoard").text);
            Assert.EndsWith(setting, Find<TextMeshProUGUI>("Setting").text);
        }
    }
}
