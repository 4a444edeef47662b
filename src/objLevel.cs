/*
 * A level-select entry that binds its button to load the scene at build index index, but only if
 * the button is active when Start runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class objLevel : MonoBehaviour
{
    public Text textLevel;
    public GameObject btnlevel;
    public GameObject clock;
    public int index;
    private void Start()
    {
        // The lambda reads index when clicked, so a value assigned after this Start still applies.
        UnityEngine.Events.UnityAction action1 = () => { this.SelectLevel(index); };
        if (btnlevel.activeInHierarchy)
            btnlevel.GetComponent<Button>().onClick.AddListener(action1);
    }
    public void SelectLevel(int level)
    {
        // Stops the menu music before the level scene loads.
        AudioControl.Instance.StopSound("menu");
        SceneManager.LoadScene(level);
    }    
}
