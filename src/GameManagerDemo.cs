/*
 * Ends a level. WinCall raises the saved "level" to the next build index if that is higher, pauses
 * time and shows the win panel; LoseCall pauses time and shows the lose panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManagerDemo : MonoBehaviour
{
    public static GameManagerDemo Instance;
    public GameObject panelWin;
    public GameObject panelLose;
    private void Awake()
    {
        Instance = this;
    }
    public void WinCall()
    {
        // Unlocks the next level; a higher saved value is kept.
        int next = SceneManager.GetActiveScene().buildIndex + 1;
        if (PlayerPrefs.GetInt("level", 2) < next)
            PlayerPrefs.SetInt("level", next);
        Time.timeScale = 0f;
        panelWin.SetActive(true);
    }
    public void LoseCall()
    {
        Time.timeScale = 0f;
        panelLose.SetActive(true);
    }
}
