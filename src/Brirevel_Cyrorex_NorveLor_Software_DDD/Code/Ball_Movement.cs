/*
 * Moves the ball by translating its transform each frame, along x at speed and along y at Yspeed,
 * instead of through rigidbody velocity. It reacts to collisions and triggers by tag. A left or
 * right death wall recentres the ball, restores Startspeed, turns gravity off and messages the
 * score object and both paddles. A paddle reverses x, picks a random vertical direction and adds
 * one to the magnitude, and the top and bottom walls set the y direction. Gravity pickups change
 * the global Physics.gravity and send PowerUp_Reset to the object held in ScoreSystem.
 */
using UnityEngine;

public class Ball_Movement : MonoBehaviour
{
    public GameObject ScoreSystem;
    public GameObject Enemy;
    public GameObject Player;
    public Rigidbody SelfRigidbody;
    public int Startspeed = 10;
    public int speed = 0;
    public int Yspeed = 0;
    public AudioSource BounceSound;
    public AudioSource PickStuffSound;
    public int speedCap = 40;
    public float SoundVol = .5f;
    void Start()
    {
        speed = Startspeed;
        // PlayerPrefs.GetFloat returns 0 when the key is absent, so without a saved SoundVolume
        // both sources are silent and the .5f default is overwritten.
        SoundVol = PlayerPrefs.GetFloat("SoundVolume");
        BounceSound.volume = SoundVol;
        PickStuffSound.volume = SoundVol;
        Enemy.SendMessage("Reset");
        Player.SendMessage("Reset");
        this.transform.position = Vector3.zero;
        SelfRigidbody.useGravity = false;
        // Physics.gravity is global, so this affects every rigidbody in the scene that has
        // useGravity on, not just the ball.
        Physics.gravity = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        // When clamping, Yspeed is set equal to the cap too, so the ball then climbs at the same
        // rate it moves right.
        if (speed > speedCap)
        {
            speed = speedCap;
            Yspeed = speed;
        }
        // Translate uses local space by default, and multiplying by Time.deltaTime makes the
        // speeds units per second; speed 10 moves 10 units along the ball's right axis each
        // second.
        transform.Translate(Vector3.right * Time.deltaTime * speed);
        transform.Translate(Vector3.up * Time.deltaTime * Yspeed);
    }

    private void OnCollisionEnter(Collision coll)
    {
        // The left wall scores for player 2 and the right wall for player 1; both branches
        // otherwise reset the ball and paddles the same way.
        if (coll.gameObject.tag == "DeathWallL")
        {
            speed = 0;
            Yspeed = 0;
            this.transform.position = Vector3.zero;
            speed = Startspeed;
            SelfRigidbody.useGravity = false;
            Physics.gravity = Vector3.zero;
            ScoreSystem.SendMessage("Player2ScoreAdd");
            Enemy.SendMessage("Reset");
            Player.SendMessage("Reset");
        }
        if (coll.gameObject.tag == "DeathWallR")
        {
            speed = 0;
            Yspeed = 0;
            this.transform.position = Vector3.zero;
            speed = Startspeed;
            SelfRigidbody.useGravity = false;
            Physics.gravity = Vector3.zero;
            ScoreSystem.SendMessage("Player1ScoreAdd");
            Enemy.SendMessage("Reset");
            Player.SendMessage("Reset");
        }
        if (coll.gameObject.tag == "Paddle")
        {
            BounceSound.Play();
            // With speed 10 at a paddle, x becomes -10, Yspeed becomes -10 or 10, then the
            // magnitude steps to -11, so each return is one unit faster.
            speed = speed * -1;
            // The float Range includes both ends, so the up and down directions are about equally
            // likely.
            if (Random.Range(0f, 100f) > 50)
            {
                Yspeed = Mathf.Abs(speed) * -1;
            }
            else
            {
                Yspeed = Mathf.Abs(speed);
            }

            if (speed > 0)
            {
                speed++;
            }
            else
            {
                speed--;
            }
            if (speed > speedCap)
            {
                speed = speedCap;
                Yspeed = speed;
            }
            Enemy.SendMessage("Toggleturn");
        }
        if (coll.gameObject.tag == "UpWall")
        {
            // Using the magnitude of speed keeps the vertical rate equal to the horizontal one
            // after a wall bounce.
            Yspeed = Mathf.Abs(speed) * -1;
        }
        if (coll.gameObject.tag == "DownWall")
        {
            Yspeed = Mathf.Abs(speed);
        }
        if (speed > speedCap)
        {
            speed = speedCap;
            Yspeed = speed;
        }
    }

    private void OnTriggerEnter(Collider coll)
    {
        // The pickup sound plays on any trigger, even one whose tag matches none of the cases
        // below.
        PickStuffSound.Play();
        if (coll.gameObject.tag == "UpGravity")
        {
            SelfRigidbody.useGravity = true;
            // An upward pull of 6 only acts on the ball because useGravity was switched on just
            // above.
            Physics.gravity = new Vector3(0, 6f, 0);
            Destroy(coll.gameObject); // will remove the object from scene! 
            // Clearing the spawner's PowerUpExist flag lets it start counting toward the next
            // pickup.
            ScoreSystem.SendMessage("PowerUp_Reset");
        }
        if (coll.gameObject.tag == "NoGravity")
        {
            SelfRigidbody.useGravity = false;
            Physics.gravity = Vector3.zero;
            Destroy(coll.gameObject); // will remove the object from scene!
            ScoreSystem.SendMessage("PowerUp_Reset");
        }

        if (coll.gameObject.tag == "DownGravity")
        {
            SelfRigidbody.useGravity = true;
            Physics.gravity = new Vector3(0, -6f, 0);
            Destroy(coll.gameObject); // will remove the object from scene! 
            ScoreSystem.SendMessage("PowerUp_Reset");
        }
    }

}
