/*
 * Tracks score, combo, multiplier and hit counts for one gameplay session and shares them through
 * a static instance. NoteObject reports each hit or miss. PauseMenu reads and flips pause_state
 * and calls reset. When the music stops, PlaySong sets results_flag to 1. On the next frame,
 * Update shows the results screen once, passes the score to the highscore component, fills in the
 * counts and activates one rank object. Pressing Return on the results screen creates a Title BGM
 * object and then leaves through ReturnToMainMenu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    // Start is called before the first frame update
        public bool startPlaying;
    /// <summary>
    /// Assigned in Start. NoteObject reaches the manager only through this field.
    /// </summary>
    public static GameManager instance;

    public int currentScore;
    public int scorePerNote = 100;
    public int scorePerGoodNote = 125;
    public int scorePerPerfectNote = 150;

    private GameObject pause_tint;
    /// <summary>
    /// -1 means running and 1 means paused. Every change multiplies by -1, so it only swaps sign.
    /// </summary>
    public int pause_state = -1;

    public int currentMultiplier;
    public int combo;

    /// <summary>
    /// Entry k-1 is the combo needed to go from multiplier k to k+1. For example, with {4, 8} a
    /// combo of 4 gives x2, a combo of 8 gives x3, and the multiplier then stops growing.
    /// </summary>
    public int[] multiplierThresholds;

    public Text scoreText;
    public Text comboText;

    /// <summary>
    /// These are floats so that the percentage below uses float division.
    /// </summary>
    public float totalNotes;
    public float normalHits;
    public float goodHits;
    public float perfectHits;
    public float missedHits;

    public GameObject resultsScreen;
    public GameObject[] ranksactive;
    public int results_flag;
    public Text percentHitText;
    public Text normalsText;
    public Text goodsText;
    public Text perfectsText;
    public Text missesText;
    public Text finalScoreText;

    private GameObject Canvas;
    private GameObject hs_updater;


    void Start()
    {
        instance = this;
        hs_updater = GameObject.Find("HighscoreUpdater");
        // GameObject.Find only returns active objects, so the reference is stored before the
        // object is hidden.
        pause_tint = GameObject.Find("Pause_BG");
        pause_tint.SetActive(false);
        hideranks();
        resultsScreen.SetActive(false);
        currentScore = 0;
        combo = 0;
        currentMultiplier = 1;
        scoreText.text = "0";
        comboText.text = "Combo\nx0";
    }

    private void hideranks()
    {
        foreach(var gameObject in ranksactive)
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("state change");
            pause_state *= -1;
            pause_tint.SetActive(true); // on resume, PauseMenu hides it once PlaySong has unpaused the music
        }

        // results_flag comes from PlaySong. The block activates resultsScreen, and that activation
        // is what makes it run only once.
        if(results_flag == 1 && resultsScreen.activeInHierarchy != true)
        {
            resultsScreen.SetActive(true); // show results screen on first pass
            Canvas = GameObject.Find("Canvas"); // hide the whole canvas
            Canvas.SetActive(false);
            hs_updater.GetComponent<highscore>().updateScore(currentScore);
            float totalHits = normalHits + goodHits + perfectHits;

            normalsText.text = normalHits.ToString();
            goodsText.text = goodHits.ToString();
            perfectsText.text = perfectHits.ToString();
            missesText.text = missedHits.ToString();

            // Example: 45 hits out of 50 notes gives 90.0. That is not above 90, so rank index 2
            // is shown.
            float percentHit = (totalHits / totalNotes) * 100.0f;
            Debug.Log(totalHits.ToString() + " " + totalNotes.ToString());
            percentHitText.text = percentHit.ToString("F1") + "%";
            // ranksactive needs at least six entries. The counts are whole numbers, so exact
            // equality marks a run with no misses.
            if(totalHits == totalNotes)
            {
                ranksactive[0].SetActive(true);
            }
            else if(percentHit > 90.0f)
            {
                ranksactive[1].SetActive(true);
            }
            else if(percentHit > 80.0f)
            {
                ranksactive[2].SetActive(true);
            }
            else if(percentHit > 70.0f)
            {
                ranksactive[3].SetActive(true);
            }
            else if(percentHit > 60.0f)
            {
                ranksactive[4].SetActive(true);
            }
            else
            {
                ranksactive[5].SetActive(true);
            }
            finalScoreText.text = currentScore.ToString();
        }

        if(Input.GetKeyDown(KeyCode.Return) && resultsScreen.activeInHierarchy)
        {
            // Creates the title music object before the scene change, in the same way PauseMenu's
            // return option does.
            GameObject gameObject = new GameObject("Title BGM");
            gameObject.AddComponent<BGM>();
            gameObject.AddComponent<AudioSource>();
            GameObject.Find("SceneListener").GetComponent<ReturnToMainMenu>().Return();
        }
    }

    public void NoteHit()
    {
        combo += 1;
        // Keeps the threshold index in range. Once currentMultiplier - 1 reaches the array length,
        // the multiplier stays fixed.
        if(currentMultiplier-1 < multiplierThresholds.Length)
        {
            if(multiplierThresholds[currentMultiplier-1] <= combo)
            {
                currentMultiplier += 1;
            }
        }
        comboText.text = "Combo\nx" + combo.ToString();
        scoreText.text = currentScore.ToString();
    }

    public void NormalHit()
    {
        // Score is added before NoteHit, so the multiplier used is the one from before this hit.
        // For example, at x2 a normal hit adds 200.
        currentScore += scorePerNote * currentMultiplier;
        NoteHit();
        normalHits += 1;
    }

    public void GoodHit()
    {
        currentScore += scorePerGoodNote * currentMultiplier;
        NoteHit();
        goodHits += 1;
    }

    public void PerfectHit()
    {
        currentScore += scorePerPerfectNote * currentMultiplier;
        NoteHit();
        perfectHits += 1;
    }

    public void NoteMissed()
    {
        Debug.Log("Missed Note");
        currentMultiplier = 1;
        combo = 0;
        comboText.text = "Combo\nx" + combo.ToString();
        missedHits += 1;
    }

    /// <summary>
    /// PauseMenu calls this from retry while paused, so flipping pause_state here resumes play
    /// along with the cleared score and counts.
    /// </summary>
    public void reset()
    {
        pause_state *= -1;
        currentMultiplier = 1;
        combo = 0;
        currentScore = 0;
        scoreText.text = "0";
        comboText.text = "Combo\nx0";
        normalHits = 0;
        goodHits = 0;
        perfectHits = 0;
        missedHits = 0;
    }
}
