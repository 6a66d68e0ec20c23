/*
 * Saves slider volumes to PlayerPrefs: sound under "SoundVolume", music under "SoundMusic".
 */
using UnityEngine;

public class Volume_Changer : MonoBehaviour
{
    public void ChangeSoundVolume(float Volume)
    {
        PlayerPrefs.SetFloat("SoundVolume", Volume);
    }

    public void ChangeMusicVolume(float Volume)
    {
        PlayerPrefs.SetFloat("SoundMusic", Volume);
    }
}
