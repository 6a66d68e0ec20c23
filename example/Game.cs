// The start: it does Unity's part. Each builder holds what a scene file would; typed lines become clicks and keys.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Game
{
    // The controls of the scene on screen, by the word that is typed for them.
    public static Dictionary<string, Action<string>> controls = new Dictionary<string, Action<string>>();

    static void Main()
    {
        Start();
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Type(line);
        }
    }

    public static void Start()
    {
        // Start may run again, as the tests do, so every object goes, kept ones too. ToList copies
        // first, since Destroy removes from Engine.objects.
        Engine.objects.ToList().ForEach(UnityEngine.Object.Destroy);
        // An array index is the build index: 0 Menu, 1 Match, 2 Help, 3 Results, 4 Setup, 5
        // Settings. Booton loads 1 and Time_System loads 3.
        Action[] scenes = { Menu, Match, Help, Results, Setup, Settings };
        for (int i = 0; i < scenes.Length; i++)
        {
            // A local copy, so each lambda keeps its own scene; capturing i would read 6 after the
            // loop.
            var build = scenes[i];
            // The old scene's words are cleared before the new objects are built, so only the new
            // scene's controls answer.
            SceneManager.builders[i] = () => { controls.Clear(); build(); };
        }
        SceneManager.LoadScene(0);
        // LoadScene only asks: the first frame ends by building the menu, and the second calls its
        // Start methods.
        Engine.Run(2);
    }

    // A control with its value, a key held for a number of frames, or "wait N" frames.
    public static void Type(params string[] lines)
    {
        foreach (var line in lines)
        {
            // Only the first space splits, so a value may hold spaces; a lone word gets an empty
            // value.
            var words = line.Split(' ', 2);
            var value = words.Length > 1 ? words[1] : "";
            try
            {
                if (words[0] == "wait")
                {
                    Engine.Run(int.Parse(value));
                }
                else if (Enum.TryParse(words[0], out KeyCode key) && Enum.IsDefined(key))
                {
                    // Parsed before the key is held, so "W" with no count throws here and leaves
                    // nothing held.
                    int frames = int.Parse(value);
                    Input.held.Add(key);
                    Engine.Run(frames);
                    Input.held.Remove(key);
                }
                else if (controls.ContainsKey(words[0]))
                {
                    controls[words[0]](value);
                }
                else
                {
                    Console.WriteLine("unknown: " + words[0]);
                }
            }
            catch (Exception e)
            {
                // A failing line is printed and the rest still run.
                Console.Error.WriteLine(e);
            }
        }
    }

    static T Make<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Box(string name, string tag, float x, float y, float width, float height)
    {
        var box = Make<Collider>(name);
        box.size = new Vector3(width, height, 1);
        box.gameObject.tag = tag;
        box.transform.position = new Vector3(x, y, 0);
        return box.gameObject;
    }

    static GameObject PowerUp(string tag)
    {
        var powerUp = Box(tag, tag, 0, 0, 1, 1);
        powerUp.GetComponent<Collider>().isTrigger = true;
        // Kept out of the scene's list, so it neither moves nor touches. Copies made by
        // Instantiate join the list and keep its tag and trigger flag.
        Engine.objects.Remove(powerUp);
        return powerUp;
    }

    static StartButton Buttons()
    {
        var button = Make<StartButton>("StartButton");
        button.ClickSound = Make<AudioSource>("ClickSound");
        controls["Start"] = v => button.LoadNextScene();
        controls["Quit"] = v => button.QuitTehGame();
        return button;
    }

    static void Menu()
    {
        var button = Buttons();
        controls["Help"] = v => button.Help();
        controls["Settings"] = v => button.Settings();
        var music = Make<AudioSource>("Music");
        music.gameObject.AddComponent<Sound_Controller>().Selfless = music;
        music.Play();
    }

    static void Match()
    {
        var score = Make<ScoreSystem>("ScoreSystem");
        score.TextMeshProText = Make<TextMeshProUGUI>("Score");
        var spawner = score.gameObject.AddComponent<Power_Spawner_System>();
        spawner.timerMin = 20;
        spawner.timerMax = 40;
        spawner.PowerUp1 = PowerUp("UpGravity");
        spawner.PowerUp2 = PowerUp("NoGravity");
        spawner.PowerUp3 = PowerUp("DownGravity");
        var clock = Make<Time_System>("Time_System");
        clock.TimeText = Make<TextMeshProUGUI>("Clock");
        clock.ScoreSystem = score;
        var ball = Box("Ball", "Untagged", 0, 0, 0.5f, 0.5f).AddComponent<Ball_Movement>();
        ball.ScoreSystem = score.gameObject;
        ball.SelfRigidbody = ball.gameObject.AddComponent<Rigidbody>();
        ball.BounceSound = Make<AudioSource>("BounceSound");
        ball.PickStuffSound = Make<AudioSource>("PickStuffSound");
        var player = Box("Player", "Paddle", -12, 0, 1, 3).AddComponent<Player_Movement>();
        player.Movement_Mode = 1;
        ball.Player = player.gameObject;
        var enemy = Box("Enemy", "Paddle", 12, 0, 1, 3).AddComponent<Enemy_Movement>();
        enemy.Ball = ball.gameObject;
        ball.Enemy = enemy.gameObject;
        // Walls are 30 wide at y ±5.5. Death walls are 12 tall at x ±14, behind the paddles at
        // ±12.
        Box("UpWall", "UpWall", 0, 5.5f, 30, 1);
        Box("DownWall", "DownWall", 0, -5.5f, 30, 1);
        Box("DeathWallL", "DeathWallL", -14, 0, 1, 12);
        Box("DeathWallR", "DeathWallR", 14, 0, 1, 12);
    }

    static void Help()
    {
        Buttons();
    }

    static void Results()
    {
        Buttons();
        var changer = Make<TextChanger>("TextChanger");
        changer.TextWin = Make<TextMeshProUGUI>("Win");
        changer.TextScore = Make<TextMeshProUGUI>("ScoreBoard");
        changer.TextSetting = Make<TextMeshProUGUI>("Setting");
    }

    static void Setup()
    {
        var booton = Make<Booton>("Booton");
        booton.DiffcultyValue = Make<TMP_Dropdown>("Difficulty");
        booton.WinCondition = Make<TMP_Dropdown>("WinCondition");
        booton.InfoText1S = Make<TextMeshProUGUI>("InfoText");
        booton.text1 = Make<TextMeshProUGUI>("FieldLabel");
        booton.text2 = Make<TextMeshProUGUI>("FieldUnit");
        booton.TimeField = Make<TMP_InputField>("TimeField");
        booton.PointField = Make<TMP_InputField>("PointField");
        booton.Gbug = booton.PointField.gameObject;
        booton.Gbug.SetActive(false);
        controls["Difficulty"] = v => { booton.DiffcultyValue.value = int.Parse(v); booton.ChangeTextInfo(); };
        controls["WinCondition"] = v => { booton.WinCondition.value = int.Parse(v); booton.ShowOrHider(); };
        controls["Time"] = v => booton.TimeField.text = v;
        controls["Points"] = v => booton.PointField.text = v;
        controls["Play"] = v => booton.start1();
    }

    static void Settings()
    {
        Buttons();
        var changer = Make<Volume_Changer>("Volume_Changer");
        controls["Sound"] = v => changer.ChangeSoundVolume(float.Parse(v));
        controls["Music"] = v => changer.ChangeMusicVolume(float.Parse(v));
    }
}
