/*
 * Keeps at most one spawned pickup at a time. While none exists, timer grows each frame; when it
 * reaches a random threshold, one of three prefabs appears at a random point in the play area. The
 * ball's trigger handler sends PowerUp_Reset to reopen spawning.
 */
using UnityEngine;

public class Power_Spawner_System : MonoBehaviour
{

    public bool PowerUpExist;
    public float timer = 0;
    public int timerMin;
    public int timerMax;
    public GameObject PowerUp1;
    public GameObject PowerUp2;
    public GameObject PowerUp3;
    public int Randoms;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (PowerUpExist == false)
        {
            // The timer advances 0.1 per frame, so the delay depends on frame rate, and the
            // threshold is redrawn every frame; the int Range excludes its upper bound, so 5 and
            // 10 give thresholds 5 to 9.
            timer += .1f;
            if(timer >= UnityEngine.Random.Range(timerMin,timerMax))
            {
                timer = 0;
                PowerUpExist = true;
                // This gives 0 to 119 in three bands of 40, so each prefab is equally likely.
                Randoms = UnityEngine.Random.Range(0, 120);
                if (Randoms < 40)
                {
                    Instantiate(PowerUp1, new Vector3(UnityEngine.Random.Range(-8.5f, 8.5f), UnityEngine.Random.Range(-3.86f, 3.8f), 0), Quaternion.identity);
                }
                else if (Randoms < 80)
                {
                    Instantiate(PowerUp2, new Vector3(UnityEngine.Random.Range(-8.5f, 8.5f), UnityEngine.Random.Range(-3.86f, 3.8f), 0), Quaternion.identity);
                }
                else if (Randoms < 120)
                {
                    Instantiate(PowerUp3, new Vector3(UnityEngine.Random.Range(-8.5f, 8.5f), UnityEngine.Random.Range(-3.86f, 3.8f), 0), Quaternion.identity);
                }
            }
        }
    }

    public void PowerUp_Reset()
    {
        PowerUpExist = false;
    }
}
