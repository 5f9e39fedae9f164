/*
 * Pressing Return hides the HighscoreCanvas through its highscore component, then loads the
 * Gameplay scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class DiffEnter : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Return))
        {
            GameObject.Find("HighscoreCanvas").GetComponent<highscore>().hideSelf();
            SceneManager.LoadScene("Gameplay");
        }
    }
}
