// The game's jobs, run through the example's scenes. The engine's state is static: one class, one test at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
        // Takes the first object in the list with that name; for a name that is not there, Find
        // gives null and GetComponent then throws NullReferenceException.
        return Engine.objects.Find(g => g.name == name).GetComponent<T>();
    }

    static string Text(string name)
    {
        return Find<TextMeshProUGUI>(name).text;
    }

    // What the screen and the speaker say from now on.
    static StringWriter Watch()
    {
        var screen = new StringWriter();
        // Console.Out is process-wide, so the stub texts and audio sources that print with
        // Console.WriteLine write here until another call replaces it.
        Console.SetOut(screen);
        return screen;
    }

    static List<string> Shown(StringWriter screen, string name)
    {
        // The stubs print each change as the object's name, a colon, a space and the value, so
        // this prefix keeps one object's lines in order.
        return screen.ToString().Split('\n').Where(l => l.StartsWith(name + ": ")).ToList();
    }

    static void Until(int scene)
    {
        // The cap of 100000 frames ends the loop even if the scene never comes, which leaves the
        // caller's asserts to fail. The extra frame lets the new scene's objects run Start,
        // because a scene is built only at the end of a frame.
        for (int i = 0; i < 100000 && Scene() != scene; i++)
        {
            Engine.Frame();
        }
        Engine.Frame();
    }

    static void Open(int scene)
    {
        Game.Start();
        // LoadScene only records the request: the first frame builds the scene at its end, and the
        // second calls Start on the new objects.
        SceneManager.LoadScene(scene);
        Engine.Run(2);
    }

    [Fact]
    public void MenuButtonsOpenTheirScreensOnceTheClickEnds()
    {
        Game.Start();
        Game.Type("Start", "wait 5");
        // The scene is still 0 after the first wait and becomes 4 only after the second, so the
        // change comes with a delay.
        Assert.Equal(0, Scene());
        Game.Type("wait 20");
        Assert.Equal(4, Scene());

        Game.Start();
        Game.Type("Help", "wait 30");
        Assert.Equal(2, Scene());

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
            Assert.StartsWith("Info: " + name + " ", Text("InfoText"));
        }

        var pointField = Engine.objects.Find(g => g.name == "PointField");
        Game.Type("WinCondition 2");
        Assert.Equal("Time:", Text("FieldLabel"));
        Assert.True(pointField.activeSelf);
        Game.Type("WinCondition 1");
        Assert.Equal("Points To Win:", Text("FieldLabel"));
        Assert.Equal("Points", Text("FieldUnit"));
        Assert.False(pointField.activeSelf);
        Game.Type("WinCondition 0");
        Assert.Equal("Minute", Text("FieldUnit"));

        var screen = Watch();
        // Errors go to the same writer, so exceptions logged from called methods count too. An
        // empty writer means Play printed and logged nothing and left scene 4.
        Console.SetError(screen);
        Game.Type("Play", "wait 1");
        Assert.Equal((4, ""), (Scene(), screen.ToString()));

        // In each row, the value that the win condition does not use reads -10. For WinCondition
        // 1, the points come from the 3 typed as Time, not the 7 typed as Points.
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
        DataHandler.TimeItTook = "0:42";
        // The rows expect the set minutes when Tim is positive and the TimeItTook value when Tim
        // is -10. The tie row's empty ending matches any text.
        foreach (var (p1, p2, time, points, win, setting) in new[]
        {
            (3, 1, 2, -10, "Player 1 Win!", "\r\nTime: \r\n2 Minute"),
            (1, 3, -10, 3, "Player 2 Win!", "\r\nTime It Took:\r\n0:42 Minute"),
            (2, 2, 2, 2, "It Was A Tie!", ""),
        })
        {
            (DataHandler.P1Score, DataHandler.P2Score, DataHandler.Tim, DataHandler.Points) = (p1, p2, time, points);
            Open(3);
            Assert.Equal(win, Text("Win"));
            Assert.Equal("Score:\r\n \r\nPlayer 1: " + p1 + "\r\n \r\nPlayer 2:\r\n" + p2, Text("ScoreBoard"));
            Assert.EndsWith(setting, Text("Setting"));
        }
    }

    [Fact]
    public void PaddlesMoveByKeysAndTheEnemyFollowsTheBallOnItsTurn()
    {
        (DataHandler.Tim, DataHandler.Points) = (-10, 999);
        // The speeds 8, 13 and 16 are Enemy_Movement's for Dif 0, 1 and 2. The ball is placed
        // alternately above and below so that the sign of the step changes.
        foreach (var (difficulty, speed, ballHeight) in new[] { (0, 8f, 3f), (1, 13f, -3f), (2, 16f, 3f) })
        {
            DataHandler.Dif = difficulty;
            Open(1);
            var enemy = Find<Transform>("Enemy");
            Find<Transform>("Ball").position = new Vector3(0, ballHeight, 0);
            Game.Type("wait 1");
            // One step of motion is expected: for Dif 1 with the ball at -3, that is -1 × 13 ×
            // 0.02 = -0.26, checked to four decimals.
            Assert.Equal(Math.Sign(ballHeight) * speed * Time.deltaTime, enemy.position.y, 4);
            enemy.gameObject.SendMessage("Toggleturn");
            Game.Type("wait 1");
            // The unchanged value after toggling the turn off shows that the enemy stood still
            // during the second wait.
            Assert.Equal(Math.Sign(ballHeight) * speed * Time.deltaTime, enemy.position.y, 4);
        }
        Game.Type("W 10");
        Assert.Equal(3.2f, Find<Transform>("Player").position.y, 4);
        Game.Type("DownArrow 5", "W", "wait 5");
        // 3.2 was ten steps of 0.32; 1.6 is 3.2 less five such steps, so the bare W and the waits
        // leave no further net motion.
        Assert.Equal(1.6f, Find<Transform>("Player").position.y, 4);
    }

    [Fact]
    public void MatchToPointsEndsOnTheResultsWithTheScoresAndTheTimeItTook()
    {
        Game.Start();
        var screen = Watch();
        // As in the setup test, WinCondition 1 takes the value typed as Time as the points to win,
        // so the match ends at 3.
        Game.Type("Start", "wait 30", "Difficulty 2", "WinCondition 1", "Time 3", "Play");
        Until(3);
        var (p1, p2) = (DataHandler.P1Score, DataHandler.P2Score);
        Assert.Equal(3, Math.Max(p1, p2));
        var score = Shown(screen, "Score");
        // p1 + p2 + 1 Score lines are expected. For a 3 to 1 result that is five lines, and the
        // fourth, at index 3, must show the final score.
        Assert.Equal(p1 + p2 + 1, score.Count);
        Assert.Equal("Score: Player 1: " + p1 + " VS Player 2: " + p2, score[p1 + p2 - 1]);
        Assert.Equal("Win: Player " + (p1 > p2 ? 1 : 2) + " Win!", Shown(screen, "Win").Single());
        Assert.Equal("Clock: Time:  " + DataHandler.TimeItTook, Shown(screen, "Clock").Last());
    }

    [Fact]
    public void TimedMatchCountsDownAndEndsAtZero()
    {
        Game.Start();
        var screen = Watch();
        Game.Type("Start", "wait 30", "WinCondition 0", "Time 1", "Play", "wait 2800");
        Assert.Equal(1, Scene());
        Until(3);
        var clock = Shown(screen, "Clock");
        // A one-minute match prints 60 Clock lines, one for each value from 0:59 down to 0:00.
        Assert.Equal(60, clock.Count);
        Assert.Equal("Clock: Time Left:  0:59", clock.First());
        Assert.Equal("Clock: Time Left:  0:00", clock.Last());
        Assert.Equal("Score: Player 1: " + DataHandler.P1Score + " VS Player 2: " + DataHandler.P2Score, Shown(screen, "Score").Last());
    }

    [Fact]
    public void PowerUpsSwitchGravityAsTheirTagSays()
    {
        var gravity = new Dictionary<string, (float, bool)> { ["UpGravity"] = (6, true), ["NoGravity"] = (0, false), ["DownGravity"] = (-6, true) };
        (DataHandler.Tim, DataHandler.Points) = (-10, 999);
        Open(1);
        var ball = Find<Ball_Movement>("Ball");
        var spawner = Find<Power_Spawner_System>("ScoreSystem");
        var screen = Watch();
        var picked = new HashSet<string>();
        for (int i = 0; i < 30 && picked.Count < 3; i++)
        {
            GameObject powerUp = null;
            // Waits up to 1000 frames for an object carrying one of the tags; if none appears,
            // powerUp stays null and the next line throws.
            for (int frame = 0; frame < 1000 && !powerUp; frame++)
            {
                Engine.Frame();
                powerUp = Engine.objects.Find(g => gravity.ContainsKey(g.tag));
            }
            ball.transform.position = powerUp.transform.position;
            Game.Type("wait 1");
            // A destroyed object tests false in the stub, yet its tag can still be read below.
            Assert.False(powerUp);
            Assert.False(spawner.PowerUpExist);
            Assert.Equal(gravity[powerUp.tag], (Physics.gravity.y, ball.SelfRigidbody.useGravity));
            picked.Add(powerUp.tag);
        }
        Assert.Equal(3, picked.Count);
        Assert.Contains("PickStuffSound: plays at", screen.ToString());
    }

    [Fact]
    public void VolumesSetOnTheSettingsScreenReachTheSoundsAndTheMusic()
    {
        Game.Start();
        Game.Type("Settings", "wait 30", "Sound 0.7", "Music 0.3", "Start", "wait 30");
        Assert.Equal(0.3f, Find<AudioSource>("Music").volume);
        Game.Type("WinCondition 1", "Time 1", "Play", "wait 2");
        Assert.Equal((0.7f, 0.7f), (Find<AudioSource>("BounceSound").volume, Find<AudioSource>("PickStuffSound").volume));
        Until(3);
        Assert.Equal(0.7f, Find<AudioSource>("ClickSound").volume);
        // Exactly one Music object must remain after several scene loads: the kept object survives
        // each load and must not be built again.
        Assert.Single(Engine.objects, g => g.name == "Music");
    }
}
