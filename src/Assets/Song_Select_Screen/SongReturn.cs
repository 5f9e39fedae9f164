/*
 * Escape loads TitleScreen and hides HighscoreCanvas through its highscore component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SongReturn : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("TitleScreen");
            GameObject.Find("HighscoreCanvas").GetComponent<highscore>().hideSelf();
        }
    }
}
