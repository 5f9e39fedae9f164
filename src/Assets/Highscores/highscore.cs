/*
 * Keeps the best easy, medium and hard score for each song as JSON. It reads a saved file under
 * the persistent data path when one exists, and otherwise the bundled "highscores" resource. One
 * instance survives scene loads. updateScoreShown fills three Text fields from a fresh read for a
 * given song index. updateScore compares a new score with the copy read at Start for the song and
 * difficulty in SongChoice, and rewrites the whole file only when the score improves.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Scores
{
    public scores[] highscores;
}
[System.Serializable]
public class scores
{
    public int easyScore;
    public int mediumScore;
    public int hardScore;
}



public class highscore : MonoBehaviour
{
    // Start is called before the first frame update
    public Text EasyScore;
    public Text MediumScore;
    public Text HardScore;
    private Scores read_from_json;

    private static highscore highscore_Instance;
    private static string saved_scores => System.IO.Path.Combine(Application.persistentDataPath, "highscores.json");
    /// <summary>
    /// Evaluated on every access, so each read picks up the latest saved file.
    /// </summary>
    private static string scores_json => System.IO.File.Exists(saved_scores) ? System.IO.File.ReadAllText(saved_scores) : Resources.Load<TextAsset>("highscores").text;
    void Start()
    {
        read_from_json = JsonUtility.FromJson<Scores>(scores_json);
    }

    void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        // The first instance becomes the shared one; later copies are destroyed unless they are
        // named HighscoreUpdater, which is kept alongside it.
        if(highscore_Instance == null)
        {
            highscore_Instance = this;
        }
        else
        {
            if(this.gameObject.name != "HighscoreUpdater")
            {
                Destroy(this.gameObject);
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
    }

    public void hideSelf()
    {
        this.gameObject.SetActive(false);
    }

    public void updateScoreShown(int index_now)
    {
        read_from_json = JsonUtility.FromJson<Scores>(scores_json);
        EasyScore.text = read_from_json.highscores[index_now].easyScore.ToString();
        MediumScore.text = read_from_json.highscores[index_now].mediumScore.ToString();
        HardScore.text = read_from_json.highscores[index_now].hardScore.ToString();
    }

    public void updateScore(int new_score)
    {
        GameObject song_info = GameObject.Find("SongInfoHandler");
        int selected_song = song_info.GetComponent<SongChoice>().selected_song;
        int selected_diff = song_info.GetComponent<SongChoice>().selected_diff;
        bool flag = false;
        // selected_diff values 0, 1 and 2 select easy, medium and hard; any other value changes
        // nothing, and a score equal to the stored one is not a new best.
        if(selected_diff == 0 && read_from_json.highscores[selected_song].easyScore < new_score)
        {
            read_from_json.highscores[selected_song].easyScore = new_score;
            flag = true;
        }
        else if(selected_diff == 1 && read_from_json.highscores[selected_song].mediumScore < new_score)
        {
            read_from_json.highscores[selected_song].mediumScore = new_score;
            flag = true;
        }
        else if(selected_diff == 2 && read_from_json.highscores[selected_song].hardScore < new_score)
        {
            read_from_json.highscores[selected_song].hardScore = new_score;
            flag = true;
        }
        // Writes the full Scores object, so from then on the saved file takes precedence over the
        // bundled resource.
        if(flag)
        {
            string write_to_json = JsonUtility.ToJson(read_from_json);
            Debug.Log(write_to_json);
            System.IO.File.WriteAllText(saved_scores, write_to_json);
        }
    }
}
