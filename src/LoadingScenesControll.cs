/*
 * Counts five real-time seconds from each enable, then loads the scene named NextScenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScenesControll : MonoBehaviour
{
    public string NextScenes;
    private float countTime = 5f;

    void OnEnable()
    {
        countTime = 5f;
    }
    private void Update()
    {
        // Unscaled time keeps counting even when timeScale is 0.
        countTime -= Time.unscaledDeltaTime;
        if(countTime <= 0f)
        {
            // Pushing the timer to 150 stops Next from firing again on every frame while the load
            // is pending.
            countTime = 150f;
            Next();
        }
    }
    void Next()
    {
        Application.LoadLevel(NextScenes);
    }
}
