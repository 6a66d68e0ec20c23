/*
 * Menu button handlers. Each plays the click sound, then a coroutine waits for it to finish before
 * loading a scene by build index or quitting; -25 stands for quit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartButton : MonoBehaviour
{
    public AudioSource ClickSound;
    public bool Ready;
    public float SoundVol =.5f;
    
    void Start()
    {
        Ready = false;
        SoundVol = PlayerPrefs.GetFloat("SoundVolume");
        ClickSound.volume = SoundVol;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void LoadNextScene()
    {
        ClickSound.Play();
        // The Start button goes to scene 4; Help uses 2 and Settings uses 5.
        StartCoroutine(WaitUntilSoundEnds(4));
        print("poop1");
    }

    public void QuitTehGame()
    {
        ClickSound.Play();
        StartCoroutine(WaitUntilSoundEnds(-25));
        // The coroutine sets Ready before its first yield, and StartCoroutine runs up to that
        // point at once, so this branch quits without waiting for the sound.
        if (Ready == true)
        {
            print("help stuck in factory");
            Application.Quit();
        }
    }

    public void Help()
    {
        ClickSound.Play();
        StartCoroutine(WaitUntilSoundEnds(2));
    }

    public void Settings()
    {
        ClickSound.Play();
        StartCoroutine(WaitUntilSoundEnds(5));
    }
    public IEnumerator WaitUntilSoundEnds(int scene)
    {
        Ready = true;
        // The check happens once per frame; if the clip is not playing at that moment, the wait
        // ends on the next check.
        yield return new WaitUntil(() => ClickSound.isPlaying == false);
        if (scene == -25)
        {
            Application.Quit();
        }
        else
        {
            SceneManager.LoadScene(scene);

            print(Ready);
        }
        print("poop2");
    }

}
