using UnityEngine;

public class PlaySong : MonoBehaviour
{

    GameObject pause_tint;
    private int song_chosen;
    private AudioClip song_clip;
    private AudioSource audioPlayer;
    GameObject game_manager;
    private GameManager managerscript;

    private bool focusflag;
    // Start is called before the first frame update
    void Start()
    {
        audioPlayer = gameObject.GetComponent<AudioSource>();
        song_chosen = GameObject.Find("SongInfoHandler").GetComponent<SongChoice>().selected_song;
        song_clip = Resources.Load<AudioClip>("song"+song_chosen.ToString());
        audioPlayer.clip = song_clip;
        audioPlayer.Play();
        game_manager = GameObject.Find("GameManager");
        pause_tint = GameObject.Find("Pause_BG");
        managerscript = game_manager.GetComponent<GameManager>();
        managerscript.results_flag = 0;
        focusflag = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(!audioPlayer.isPlaying && game_manager.GetComponent<GameManager>().pause_state < 0 && pause_tint.activeInHierarchy)
        {
            Debug.Log("Unpaused game");
            audioPlayer.UnPause();
        }
        else if(audioPlayer.isPlaying && game_manager.GetComponent<GameManager>().pause_state > 0)
        {
            Debug.Log("Paused game");
            audioPlayer.Pause();
        }
        // if not playing, not paused and pause tint not shown, results screen
        else if(!audioPlayer.isPlaying && game_manager.GetComponent<GameManager>().pause_state < 0 && pause_tint.activeInHierarchy != true && game_manager.GetComponent<GameManager>().results_flag != 1 && focusflag == true)
        {
            Debug.Log("Results screen");
            managerscript.results_flag = 1;
        }
    }

    // tracks window focus so that losing focus does not trigger the results screen
    void OnApplicationFocus(bool hasFocus)
    {
        focusflag = hasFocus;
    }

    public void reset()
    {
        audioPlayer.Stop();
        audioPlayer.Play();
    }
}
