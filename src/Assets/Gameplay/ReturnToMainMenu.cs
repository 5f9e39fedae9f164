/*
 * Loads the SongSelect scene whenever Return is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ReturnToMainMenu : MonoBehaviour
{
    public void Return()
    {
        SceneManager.LoadScene("SongSelect");
    }
}
