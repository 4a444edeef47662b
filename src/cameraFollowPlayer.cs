/*
 * Follows the "Player"-tagged object horizontally on every physics step. Vertically it moves only
 * once the player is a full unit from the last target height. The target is clamped to lowX..highY
 * and the camera eases toward it.
 */
using UnityEngine;

public class cameraFollowPlayer : MonoBehaviour
{
    private Camera cam;
    public float smoothing;
    private Vector3 targetCamPos;
    public float lowX;
    public float highX;
    public float lowY = -2;
    public float highY = 2;
    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        cam = Camera.main;
        Player = GameObject.FindWithTag("Player");
        targetCamPos = new Vector3(Player.transform.position.x, Player.transform.position.y, transform.position.z);

    }

    // Update is called once per frame
    void Update()
    {
        // Rises by 0.03 per frame. Starting from 0, it reaches 2 after about 67 frames, so the
        // camera follows loosely at first.
        smoothing = Mathf.MoveTowards(smoothing, 2f, 0.03f);
    }

    private void FixedUpdate()
    {
        Debug.Log(Player.transform.position.y - targetCamPos.y);
        // A drift of 0.6 keeps the old target height, while a drift of 1.2 snaps it to the player.
        if (Mathf.Abs(Player.transform.position.y - targetCamPos.y) >= 1)
        {
            
            targetCamPos = new Vector3(Player.transform.position.x, Player.transform.position.y, transform.position.z);
        }
        else
        {

            targetCamPos = new Vector3(Player.transform.position.x, targetCamPos.y, transform.position.z);
        }
            //Clamp lại góc camera
            if (targetCamPos.x < lowX)
                targetCamPos.x = lowX;
        if (targetCamPos.x > highX)
            targetCamPos.x = highX;
        if (targetCamPos.y < lowY)
            targetCamPos.y = lowY;
        if (targetCamPos.y > highY)
            targetCamPos.y = highY;
        // Inside FixedUpdate, Time.deltaTime gives the fixed step. With smoothing 2 and a 0.02
        // step, the camera closes 4% of the gap each step.
        transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);
    }
}
