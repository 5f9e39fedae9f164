/*
 * Keeps scroll_list, a window of slot objects with a spare place at each end. Entries 1..n start
 * as the panel's children, and index 2 is the centre song. While Up or Down is held and
 * allow_scroll is true, a new slot is created at the end being entered, every slot animates for 25
 * frames, the slot leaving is flagged for destruction, and the array shifts by one. allow_scroll
 * then blocks further scrolls until a SlotAnimation reaches zero frames and sets it back to true.
 * Every frame, the highscore display is updated for the centre slot's song.
 */
using UnityEngine;

public class SongScroll : MonoBehaviour
{
    // Start is called before the first frame update
    public GameObject[] scroll_list;
    public bool allow_scroll;
    void Start()
    {
        // For example, 3 children give length 5. Indices 1..3 are filled, while 0 and 4 stay empty
        // until a scroll writes them.
        scroll_list = new GameObject[this.gameObject.transform.childCount + 2];
        for(int i = 1; i < this.gameObject.transform.childCount + 1; i++)
        {
            scroll_list[i] = this.gameObject.transform.GetChild(i-1).gameObject;
            // Children get songIndex 0, 1, 0, ... in turn.
            scroll_list[i].GetComponent<SlotAnimation>().songIndex = (i-1)%2;
        }
        allow_scroll = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Uses GetKey, so holding the key scrolls again each time the previous animation ends.
        if(Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
        {
            if(allow_scroll) // scroll signal not yet received
            {
                allow_scroll = false;
                GameObject new_song = new GameObject();
                new_song.AddComponent<SlotAnimation>();
                new_song.AddComponent<RectTransform>();
                new_song.GetComponent<SlotAnimation>().setIndex(0);
                new_song.GetComponent<RectTransform>().sizeDelta = scroll_list[2].GetComponent<RectTransform>().sizeDelta;
                new_song.transform.SetParent(this.gameObject.transform);
                // The new slot starts 420 units above the panel centre and slides in with the
                // others.
                new_song.GetComponent<RectTransform>().localPosition = new Vector3(-1.4217f, 420.0f, 0);
                new_song.transform.localScale = scroll_list[2].transform.localScale;
                // The lowest listed slot will move out, so it is the one flagged for destruction.
                scroll_list[scroll_list.Length - 2].GetComponent<SlotAnimation>().animation_frames = 25;
                new_song.GetComponent<SlotAnimation>().songIndex = scroll_list[2].GetComponent<SlotAnimation>().songIndex;
                scroll_list[scroll_list.Length - 2].GetComponent<SlotAnimation>().destroy_flag = true;
                // The new slot goes in at 0, then the loop shifts each entry one place toward the
                // end. Example with length 5, [N,a,b,c,d] becomes [N,N,a,b,c]: a moves to the
                // centre, and d drops out of the list but still animates and is destroyed.
                scroll_list[0] = new_song;
                for(int i = scroll_list.Length - 2; i >= 0; i--)
                {
                    scroll_list[i].GetComponent<SlotAnimation>().animation_frames = 25;
                    scroll_list[i+1] = scroll_list[i];
                }
            }
        }
        if(Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
        {
            if(allow_scroll) // scroll signal not yet received
            {
                allow_scroll = false;
                GameObject new_song = new GameObject();
                new_song.AddComponent<SlotAnimation>();
                new_song.AddComponent<RectTransform>();
                new_song.GetComponent<SlotAnimation>().setIndex(scroll_list.Length - 2);
                new_song.GetComponent<RectTransform>().sizeDelta = scroll_list[2].GetComponent<RectTransform>().sizeDelta;
                new_song.transform.SetParent(this.gameObject.transform);
                // The new slot enters 420 units below the centre.
                new_song.GetComponent<RectTransform>().localPosition = new Vector3(-1.4217f, -420.0f, 0);
                new_song.transform.localScale = scroll_list[2].transform.localScale;
                // Set before the loop because the loop starts at 2. Slot 1 leaves upward and is
                // destroyed.
                scroll_list[1].GetComponent<SlotAnimation>().animation_frames = -25;
                new_song.GetComponent<SlotAnimation>().songIndex = scroll_list[2].GetComponent<SlotAnimation>().songIndex;
                scroll_list[1].GetComponent<SlotAnimation>().destroy_flag = true;
                // The loop shifts each entry one place toward the start. Example with length 5,
                // [x,a,b,c,N] becomes [x,b,c,N,N], and c becomes the centre song.
                scroll_list[scroll_list.Length - 1] = new_song;
                for(int i = 2; i < scroll_list.Length; i++)
                {
                    scroll_list[i].GetComponent<SlotAnimation>().animation_frames = -25;
                    scroll_list[i-1] = scroll_list[i];
                }
            }
        }
        GameObject.Find("HighscoreCanvas").GetComponent<highscore>().updateScoreShown(scroll_list[2].GetComponent<SlotAnimation>().songIndex);
    }
}
