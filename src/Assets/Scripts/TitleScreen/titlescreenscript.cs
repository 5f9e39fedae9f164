/*
 * Drives the title screen: H opens the tutorial and Escape closes it, while Return, only with the
 * title canvas shown, starts the loading bar animation and later loads the SongSelect scene. The
 * enable flag locks out all menu input once loading has begun.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class titlescreenscript : MonoBehaviour
{
    // Start is called before the first frame update
    
    [SerializeField] GameObject TitleScreenCanvas;
    [SerializeField] GameObject TutorialScreen;
    [SerializeField] GameObject LoadingScreen;

    [SerializeField] GameObject PressEnter;
    [SerializeField] GameObject TutorialButton;
    [SerializeField] GameObject bar;
    private float entertime;
    private int enable;

    private Animation anim;

    void Start()
    {
        entertime = 0;
        enable = 0;
        LoadingScreen.SetActive(false);
        TutorialScreen.SetActive(false);
        anim = bar.GetComponent<Animation>();
    }

    void Update()
    {
        if (enable == 0)
        {
            if (Input.GetKeyDown(KeyCode.H))
            {
                TitleScreenCanvas.SetActive(false);
                TutorialScreen.SetActive(true);
            }
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (TutorialScreen.activeInHierarchy)
                {
                    TutorialScreen.SetActive(false);
                    TitleScreenCanvas.SetActive(true);
                }
            }
            if (TitleScreenCanvas.activeSelf == true && TutorialScreen.activeSelf == false)
            {
                if (Input.GetKeyDown(KeyCode.Return))
                {
                    // Setting enable to 1 also lets the block below start counting in this same
                    // frame.
                    enable = 1;
                    LoadingScreen.SetActive(true);
                    PressEnter.SetActive(false);
                    TutorialButton.SetActive(false);
                    anim.Play();
                }
            }
        }

        if (enable == 1)
        {
            // This counts frames, not seconds: about 200 frames must pass, so the delay depends on
            // frame rate (roughly 3.3 s at 60 fps).
            entertime = entertime + 0.01f;
            if (entertime > 2)
            {
                SceneManager.LoadScene("SongSelect");
            }
        }
    }
}
