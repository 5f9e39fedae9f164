/*
 * Each frame while GameManager is not paused, moves Note along the angle noteRotation at 270 units
 * per second. Mathf.Cos and Mathf.Sin take radians, so a rotation of 0 moves it straight right.
 * Start sets the scale to zero, and it grows by 4 per second until x reaches 4.
 */
using UnityEngine;

public class notemotion : MonoBehaviour
{

    public GameObject Note;
    public GameObject game_manager;
    private RectTransform thisRect;
    public float noteRotation;
    public int pause_state;
    // Start is called before the first frame update
    void Start()
    {
        thisRect = Note.GetComponent<RectTransform>();
        thisRect.localScale = new Vector3 (0.0f, 0.0f, 0.0f);
        game_manager = GameObject.Find("GameManager");
        pause_state = -1;
    }

    // Update is called once per frame
    void Update()
    {
        if(game_manager.GetComponent<GameManager>().pause_state < 0)
        {
            Note.transform.position += new Vector3(270.0f * Time.deltaTime * Mathf.Cos(noteRotation), 270.0f * Time.deltaTime * Mathf.Sin(noteRotation), 0);
            // The check happens before the step, so the scale can pass 4 by up to one frame's
            // growth.
            if(thisRect.localScale.x < 4.0f)
            {
                thisRect.localScale += new Vector3 (4.0f* Time.deltaTime, 4.0f* Time.deltaTime, 0);
            }
        }
    }
}
