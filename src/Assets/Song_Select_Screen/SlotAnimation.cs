/*
 * Drives one song slot. Start names it songSlot and shows the Resources sprite named after
 * songIndex. Update then moves the slot y_delta per frame while animation_frames counts toward
 * zero: positive counts move it down and negative counts move it up. At zero, the slot destroys
 * itself if destroy_flag is set. Every slot at zero sets the Panel's SongScroll allow_scroll to
 * true each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotAnimation : MonoBehaviour
{
    public int animation_frames;
    private Sprite sprite;
    private float y_delta;
    public int songIndex;
    public bool destroy_flag;
    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.name = "songSlot";
        if(this.gameObject.GetComponent<Image>() == null)
        {
            this.gameObject.AddComponent<Image>();
        }
        sprite = Resources.Load<Sprite>(songIndex.ToString());
        this.gameObject.GetComponent<Image>().sprite = sprite;
        destroy_flag = false;
        // Covers 420 units in 50 frames, scaled by the canvas. At scale 1 that is 8.4 per frame,
        // so SongScroll's 25-frame moves shift a slot 210 units.
        y_delta = GameObject.Find("Canvas").transform.localScale.y * 420.0f / 50.0f;
    }

    // Update is called once per frame
    void Update()
    {
        if(animation_frames > 0)
        {
            this.gameObject.transform.position -= new Vector3(0, y_delta, 0);
            animation_frames--;
        }
        else if (animation_frames < 0)
        {
            this.gameObject.transform.position += new Vector3(0, y_delta, 0);
            animation_frames++;
        }
        else
        {
            if(destroy_flag)
                Destroy(this.gameObject);
            GameObject.Find("Panel").GetComponent<SongScroll>().allow_scroll = true;
        }

    }

    public void setIndex(int idx)
    {
        this.gameObject.transform.SetSiblingIndex(idx);
    }
}
