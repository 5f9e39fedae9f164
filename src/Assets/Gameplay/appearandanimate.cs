/*
 * Reads a note chart from a JSON text resource chosen by the song and difficulty in SongChoice,
 * then queues its notes in order. While the GameManager's pause_state is negative, each note is
 * spawned one second before its arrival time as an active copy of NoteSprite under NoteParent,
 * with a key and a notemotion heading. Spawned notes are kept so that reset can destroy them,
 * reload the chart and restart the clock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Notes
{
    public Note[] notes;
}

[System.Serializable]
public class Note
{
    public int destination_object;
    public float time_to_arrive;
}

public class appearandanimate : MonoBehaviour
{
    // Start is called before the first frame update

    public GameObject NoteSprite;
    public GameObject game_manager;
    public Transform NoteParent;
    private float time;
    public int song_chosen;
    public int diff_chosen;
    private Queue<Note> note_list;
    public string song_chosen_but_string;

    /// <summary>
    /// Indexed by destination_object minus one, so destination 1 maps to Q and destination 8 maps
    /// to W; a destination outside 1 to 8 has no key here.
    /// </summary>
    KeyCode[] temporary_keybinds = {KeyCode.Q, KeyCode.A, KeyCode.Z, KeyCode.X, KeyCode.C, KeyCode.D, KeyCode.E, KeyCode.W};

    private Queue<GameObject> note_objects = new Queue<GameObject>();

    void Start()
    {
        SongChoice song_info = GameObject.Find("SongInfoHandler").GetComponent<SongChoice>();
        song_chosen = song_info.selected_song;
        diff_chosen = song_info.selected_diff;
        game_manager = GameObject.Find("GameManager");
        // For song 2 on difficulty 1 this gives the resource name "song2_1".
        song_chosen_but_string = "song" + song_chosen.ToString() + "_" + diff_chosen.ToString();
        Notes read_from_json = JsonUtility.FromJson<Notes>(Resources.Load<TextAsset>(song_chosen_but_string).text);
        note_list = new Queue<Note>(read_from_json.notes);
        game_manager.GetComponent<GameManager>().totalNotes = note_list.Count;
        time = 0.0f;
        NoteSprite.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The clock advances only while unpaused, so chart time stays in step with the paused
        // song.
        if(note_list.Count != 0 && (game_manager.GetComponent<GameManager>().pause_state < 0))
        {
            time += Time.deltaTime;
            // At most one note is dequeued per frame; a note due at 3.0 seconds spawns once time
            // reaches 2.0.
            if(time >= note_list.Peek().time_to_arrive - 1.0f)
            {
                Vector3 NoteOrigin = NoteParent.transform.position;
                int destination = note_list.Peek().destination_object;
                GameObject note = Instantiate(NoteSprite, NoteOrigin, Quaternion.identity, NoteParent);
                note.GetComponent<NoteObject>().keyToPress = temporary_keybinds[destination-1];
                note.SetActive(true);
                notemotion motion = note.AddComponent<notemotion>();
                motion.Note = note;
                // The heading steps by a quarter turn per destination: destination 1 gives 3π/4
                // and destination 3 gives 5π/4.
                motion.noteRotation = Mathf.PI / 4 * (note_list.Peek().destination_object-1) + 3 * Mathf.PI / 4;
                note_objects.Enqueue(note);
                note_list.Dequeue();
            }
        }
    }

    public void reset()
    {
        while(note_objects.Count > 0)
        { 
            Destroy(note_objects.Dequeue());
        }
        Notes read_from_json = JsonUtility.FromJson<Notes>(Resources.Load<TextAsset>(song_chosen_but_string).text);
        note_list = new Queue<Note>(read_from_json.notes);
        time = 0.0f;
    }
}
