/*
 * Moves an AI paddle up or down toward the ball's height while MyTurn is on, at a speed chosen
 * once in Start from DataHandler.Dif. Toggleturn flips the turn, and Reset puts the paddle at (12,
 * 0, 0) with its turn on.
 */
using UnityEngine;

public class Enemy_Movement : MonoBehaviour
{
    public GameObject Ball;
    public float Speed = 8f;
    public bool MyTurn;
    void Start()
    {
        // Dif 1 gives 13 and Dif 2 gives 16; any other value keeps Speed as it was set, 8 by
        // default.
        if (DataHandler.Dif == 1)
        {
            Speed = 13f;
        }
        else if (DataHandler.Dif == 2)
        {
            Speed = 16f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (MyTurn)
        {
            if (Ball.transform.position.y > transform.position.y)
            {
                transform.Translate(Vector3.up * Time.deltaTime * Speed);
            }
            else if (Ball.transform.position.y < transform.position.y)
            {
                transform.Translate(Vector3.down * Time.deltaTime * Speed);
            }
        }
    }

    public void Toggleturn()
    {
        MyTurn = !MyTurn;
    }

    public void Reset()
    {
        transform.position = new Vector3(12f, 0f, 0f);
        MyTurn = true;
    }
}
