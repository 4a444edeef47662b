using UnityEngine;

public class itemMoreGame : MonoBehaviour
{
    public Animator _ani;
    // Start is called before the first frame update
    void Start()
    {
        rung();
    }
    void rung()
    {
        _ani.Play("idle",0,0);
        // Plays "rung" once after 0.8–2 s, so buttons start at different moments.
        Invoke("callrung", Random.Range(0.8f, 2f));
    }
    void callrung()
    {
        _ani.Play("rung", 0, 0);
    }

}
