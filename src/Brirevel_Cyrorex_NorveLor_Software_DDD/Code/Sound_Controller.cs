/*
 * Keeps a single music object alive across scenes and sets its volume from the saved SoundMusic
 * preference on start and on every scene change.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Sound_Controller : MonoBehaviour
{
    private static GameObject playerInstance;
    public AudioSource Selfless;
    public float Volume= .5f;
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        // The first instance becomes the static keeper, and any later copy destroys itself.
        if (playerInstance == null)
        {
            playerInstance = this.gameObject;
        }
        else
        {
            DestroyObject(this.gameObject);
        }
        // The handler is registered even by a copy being destroyed; the Selfless check in
        // ChangeAudio is false once its object is gone, so that handler does nothing.
        SceneManager.activeSceneChanged += ChangeAudio;
        Volume = PlayerPrefs.GetFloat("SoundMusic");
        Selfless.volume = Volume;
    }

    public void ChangeAudio(Scene previousScene, Scene newScene)
    {
        if (Selfless)
        {
            Volume = PlayerPrefs.GetFloat("SoundMusic");
            Selfless.volume = Volume;
        }
    }

}
