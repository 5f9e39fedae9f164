/*
 * Runs the pause menu while GameManager.pause_state is positive and deactivates itself when it is
 * negative. Up and Down cycle through three choices, and Return acts on the current one. Resume
 * flips pause_state. Retry resets the notes, the song and the manager. Return starts the title
 * music and loads the song select scene. The highlighted choice is shown by loading its "_on"
 * sprite from Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour
{
    /// <summary>
    /// Sprite names in Resources for the Resume, Retry and Return buttons, in that order.
    /// </summary>
    private string[] choices;
    /// <summary>
    /// Starts at -1, which never equals index, so the sprites are refreshed on the first paused
    /// frame.
    /// </summary>
    int previous_index = -1;

    GameObject game_manager;
    int index;
    // Start is called before the first frame update
    void Start()
    {
        choices = new string[3];
        choices[0] = "resume";
        choices[1] = "retry";
        choices[2] = "return";
        game_manager = GameObject.Find("GameManager");
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(game_manager.GetComponent<GameManager>().pause_state);
        if(game_manager.GetComponent<GameManager>().pause_state < 0)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            Debug.Log("Active true");
            this.gameObject.SetActive(true);
            if(Input.GetKeyDown(KeyCode.Return))
            {
                if(index == 0)
                {
                    // Makes pause_state negative again. The early return skips menu navigation for
                    // this frame.
                    game_manager.GetComponent<GameManager>().pause_state *= -1;
                    return;
                }
                else if(index == 1)
                {
                    // index goes back to 0 so the menu opens on resume next time.
                    // GameManager.reset also flips pause_state back to running.
                    index = 0;
                    GameObject.Find("Notes").GetComponent<appearandanimate>().reset();
                    GameObject.Find("SongPlayer").GetComponent<PlaySong>().reset();
                    game_manager.GetComponent<GameManager>().reset();
                    return;
                }
                else
                {
                    index = 0;
                    GameObject gameObject = new GameObject("Title BGM");
                    gameObject.AddComponent<BGM>();
                    gameObject.AddComponent<AudioSource>();
                    GameObject.Find("SceneListener").GetComponent<ReturnToMainMenu>().Return();
                }
            }

            if(Input.GetKeyDown(KeyCode.DownArrow))
            {
                index = (index + 1) % 3;
            }
            else if(Input.GetKeyDown(KeyCode.UpArrow))
            {
                // Wraps backwards from 0 to 2 (see diffselect for how this formula works).
                index = (((index - 1) % 3) + 3) % 3;
            }
            if(previous_index != index)
            {
                Debug.Log(index.ToString());
                // The "_on" suffix is added only while the three sprites load, then removed. For
                // example, index 1 loads resume, retry_on and return.
                string temp = choices[index];
                choices[index] += "_on";
                GameObject.Find("Resume").GetComponent<Image>().sprite = Resources.Load<Sprite>(choices[0]);
                GameObject.Find("Retry").GetComponent<Image>().sprite = Resources.Load<Sprite>(choices[1]);
                GameObject.Find("Return").GetComponent<Image>().sprite = Resources.Load<Sprite>(choices[2]);
                choices[index] = temp;
                previous_index = index;
            }
        }
    }
}
