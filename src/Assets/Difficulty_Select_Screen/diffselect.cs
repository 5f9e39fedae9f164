/*
 * Keeps one of three difficulty entries highlighted and lets Down/S and Up/W move the highlight in
 * a cycle. Each entry has a plain object and a selected object, and exactly one of each pair is
 * active at a time. diffstate 0, 1 and 2 stand for Easy, Medium and Hard. Start highlights Easy.
 * SongChoice reads diffstate every frame while the DifficultySelect scene is active.
 */
using UnityEngine;

public class diffselect : MonoBehaviour
{
    [SerializeField]
    private GameObject Easy;
    [SerializeField]
    private GameObject Medium;
    [SerializeField]
    private GameObject Hard;
    [SerializeField] 
    private GameObject EasySelected;
    [SerializeField]
    private GameObject MediumSelected;
    [SerializeField]
    private GameObject HardSelected;
    /// <summary>
    /// Must stay in 0..2, because only those values have branches that swap objects.
    /// </summary>
    public int diffstate;
    // Start is called before the first frame update
    void Start()
    {
        diffstate = 0;   
        Easy.SetActive(false);
        Medium.SetActive(true);
        Hard.SetActive(true);
        
        EasySelected.SetActive(true);
        MediumSelected.SetActive(false);
        HardSelected.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
        {
            // Before the index changes, this restores the plain object and hides the selected one
            // for the entry being left.
            if(diffstate == 0)
            {
                Easy.SetActive(true);
                EasySelected.SetActive(false);
            }
            else if(diffstate == 1)
            {
                Medium.SetActive(true);
                MediumSelected.SetActive(false);
            }
            else if(diffstate == 2)
            {
                Hard.SetActive(true);
                HardSelected.SetActive(false);
            }
            // Wraps forward. For example, Hard (2) becomes (2 + 1) % 3 = 0, which is Easy.
            diffstate = (diffstate + 1) % 3;
            if(diffstate == 0)
            {
                EasySelected.SetActive(true);
                Easy.SetActive(false);
            }
            else if(diffstate == 1)
            {
                MediumSelected.SetActive(true);
                Medium.SetActive(false);
            }
            else if(diffstate == 2)
            {
                HardSelected.SetActive(true);
                Hard.SetActive(false);
            }
        }
        if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
        {
            if(diffstate == 0)
            {
                Easy.SetActive(true);
                EasySelected.SetActive(false);
            }
            else if(diffstate == 1)
            {
                Medium.SetActive(true);
                MediumSelected.SetActive(false);
            }
            else if(diffstate == 2)
            {
                Hard.SetActive(true);
                HardSelected.SetActive(false);
            }
            // In C#, % keeps the sign of the left operand, so (0 - 1) % 3 is -1. Adding 3 and
            // taking % 3 again turns Easy (0) into Hard (2). Values 1 and 2 step down normally: 2
            // gives (1 + 3) % 3 = 1.
            diffstate = (((diffstate - 1) % 3) + 3) % 3;
            if(diffstate == 0)
            {
                EasySelected.SetActive(true);
                Easy.SetActive(false);
            }
            else if(diffstate == 1)
            {
                MediumSelected.SetActive(true);
                Medium.SetActive(false);
            }
            else if(diffstate == 2)
            {
                HardSelected.SetActive(true);
                Hard.SetActive(false);
            }
        }
    }
}
