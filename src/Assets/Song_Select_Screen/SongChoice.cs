/*
 * A single object that persists across scenes and records choices every frame. In SongSelect it
 * stores the songIndex of the centre slot, and in DifficultySelect it stores diffselect.diffstate.
 * PlaySong later reads selected_song. Awake destroys any later copy so only the first instance
 * remains. Returning to SongSelect re-shows the highscore canvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SongChoice : MonoBehaviour
{
     // Start is called before the first frame update
    static SongChoice self_Instance;
    /// <summary>
    /// Updated by the activeSceneChanged handler, so Update knows which scene's objects to read.
    /// </summary>
    private string current_scene;


    public int selected_song;
    public int selected_diff;
    public bool destroy_flag;

    public GameObject highscores;


     
    void Start()
    {
        SceneManager.activeSceneChanged += sceneChanged;
        // -1 means no choice has been recorded yet.
        selected_song = -1; // set to -1 on init
        selected_diff = -1;
        highscores = GameObject.Find("HighscoreCanvas");
    }

    void Awake()
    {
        current_scene = SceneManager.GetActiveScene().name;
        DontDestroyOnLoad(this.gameObject);
        if(self_Instance == null)
        {
            self_Instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if(destroy_flag)
            Destroy(this.gameObject);
        if(current_scene == "SongSelect")
        {
            selected_song = GameObject.Find("Panel").GetComponent<SongScroll>().scroll_list[2].GetComponent<SlotAnimation>().songIndex; // center scroll_list index = 2
        }
        else if(current_scene == "DifficultySelect")
        {
            selected_diff = GameObject.Find("EventSystem").GetComponent<diffselect>().diffstate;
        }
    }

    void sceneChanged(Scene curr, Scene next)
    {
        current_scene = SceneManager.GetActiveScene().name;
        if(next.name == "SongSelect")
        {
            highscores.SetActive(true);
        }
    }
}
