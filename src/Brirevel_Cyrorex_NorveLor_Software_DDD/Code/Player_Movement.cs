/*
 * Moves a paddle up or down at 16 units per second while W/S or the arrow keys are held, but only
 * when Movement_Mode is 1. Reset puts it back at x = -12, and the ball calls it by SendMessage.
 */
using UnityEngine;

public class Player_Movement : MonoBehaviour
{
    public int Movement_Mode = 0;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Movement_Mode == 1)
        {
            if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
            {
                transform.Translate(Vector3.up * Time.deltaTime * 16f);
            }
            if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
            {
                transform.Translate(Vector3.down * Time.deltaTime * 16f);
            }
        }
    }

    public void Reset()
    {
        transform.position = new Vector3(-12f, 0f, 0f);
    }
}
