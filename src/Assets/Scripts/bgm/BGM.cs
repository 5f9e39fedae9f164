/*
 * Keeps one music player alive across scene loads. On song select it plays and fades in a preview
 * of the middle slot's song, on the title screen it switches back to the looping title track, and
 * in Gameplay it destroys itself. Later duplicates are destroyed in Awake.
 */
using UnityEngine;


public class BGM : MonoBehaviour
{
    private static BGM BGM_Instance;
    private int middle_idx;
    private float volume = 0;
    private bool song_screen_state = false;
    void Start()
    {
        // -1 makes the first index read from the panel count as a change, so its clip gets loaded.
        middle_idx = -1;
        volume = 0;
    }
    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        if (BGM_Instance == null)
        {
            BGM_Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }


    void Update()
    {

        // While a scroll key is held, the volume is forced to 0 every frame, so the later Play
        // call stays silent and the fade-in only starts once the key is released.
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
        {
            if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "SongSelect")
            {
                if (gameObject.GetComponent<AudioSource>().isPlaying == true)
                {
                    gameObject.GetComponent<AudioSource>().Pause();
                }
                volume = 0f;
                gameObject.GetComponent<AudioSource>().volume = 0;
            }


        }

        GameObject obj = GameObject.Find("Panel");

        if (obj != null)
        {

            song_screen_state = true;
            // Slot 2 of scroll_list is taken as the middle slot; for example, index 3 loads
            // "song3_preview".
            int current_song_idx = obj.GetComponent<SongScroll>().scroll_list[2].GetComponent<SlotAnimation>().songIndex;
            if (middle_idx != current_song_idx)
            {
                middle_idx = current_song_idx;
                gameObject.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("song" + current_song_idx.ToString() + "_preview");
            }
            if (gameObject.GetComponent<AudioSource>().isPlaying == false) // play song
            {
                gameObject.GetComponent<AudioSource>().Play();
            }
            else
            {
                // The volume rises 0.005 per frame from 0, taking about 101 frames to pass 0.5 and
                // ending near 0.505.
                if (volume <= 0.5f)
                {
                    volume = volume + 0.005f;
                    gameObject.GetComponent<AudioSource>().volume = volume;
                }
            }
        }
        else
        {

            if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "TitleScreen" && song_screen_state == true)
            {
                song_screen_state = false;
                // This reset forces the preview clip to reload on the next visit to song select.
                middle_idx = -1;
                gameObject.GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("title_bgm_loop");
                gameObject.GetComponent<AudioSource>().volume = 0.5f;
                gameObject.GetComponent<AudioSource>().Play();

            }
            if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Gameplay")
            {
                Object.Destroy(gameObject);
            }
        }

    }
}
