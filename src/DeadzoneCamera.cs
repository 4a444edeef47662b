/*
 * Moves an orthographic camera so the "Player"-tagged object stays inside a deadzone rectangle.
 * Each physics step measures the player's offset from the camera and shifts the target point
 * smoothPos by only the part of that offset that lies outside the deadzone. It then clamps
 * smoothPos to keep the view inside the first limits rectangle holding the player, and to the
 * minX..maxY bounds. Start must find the player before FixedUpdate runs.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class DeadzoneCamera : MonoBehaviour {

    public static DeadzoneCamera Instance;

    public GameObject target;
    public Rect deadzone;
    public Vector3 smoothPos;

    public Rect[] limits;

    protected Camera _camera;
    protected Vector3 _currentVelocity;
    public float minX;
    public float maxX;
    public float minY;
    public float maxY;
    private void Awake()
    {
        Instance = this;
    }
    public void Start() {
        target = GameObject.FindWithTag("Player");
        smoothPos = target.transform.position;
        smoothPos.z = transform.position.z;
        _currentVelocity = Vector3.zero;
        _camera = GetComponent<Camera>();
        // The view size is worked out from orthographicSize, so a perspective camera removes this
        // component instead of running.
        if(!_camera.orthographic) {
            Debug.LogError("deadzone script require an orthographic camera!");
            Destroy(this);
        }
    }

    public void FixedUpdate() {
        float dx = target.transform.position.x - transform.position.x;
        float dy = target.transform.position.y - transform.position.y;
        // Only the overshoot moves the camera. With xMin -1 and xMax 1, dx = 2.5 adds 1.5 to
        // smoothPos.x, while dx = 0.4 adds nothing.
        if(dx < deadzone.xMin) {
            smoothPos.x += dx - deadzone.xMin;
        } else  if(dx > deadzone.xMax) {
            smoothPos.x += dx - deadzone.xMax;
        }
        if (dy < deadzone.yMin) {
            smoothPos.y += dy - deadzone.yMin;
        } else if(dy > deadzone.yMax) {
        smoothPos.y += dy - deadzone.yMax;
        }
        Rect newCam = new Rect();
        // The view rectangle is centred on smoothPos, with half-width aspect × orthographicSize
        // and half-height orthographicSize.
        newCam.min = new Vector2(smoothPos.x - _camera.aspect*_camera.orthographicSize, smoothPos.y-_camera.orthographicSize);
        newCam.max = new Vector2(smoothPos.x + _camera.aspect * _camera.orthographicSize, smoothPos.y + _camera.orthographicSize);
        for (int i=0; i< limits.Length; i++) {
        if(limits[i].Contains(target.transform.position)) {
            // Shrinking the limit by half the view keeps the whole view inside it. Only the first
            // rectangle that contains the player applies.
            Vector3 min = limits[i].min + newCam.size * 0.5f;
            Vector3 max = limits[i].max - newCam.size * 0.5f;
            min.z = max.z = smoothPos.z;
            smoothPos = Vector3.Max(smoothPos, min);
            smoothPos = Vector3.Min(smoothPos, max);
            break;
        }
    }
        smoothPos.x = Mathf.Clamp(smoothPos.x, minX, maxX);
        smoothPos.y = Mathf.Clamp(smoothPos.y, minY, maxY);
        transform.position = Vector3.SmoothDamp(smoothPos, smoothPos, ref _currentVelocity, 2);

    }
}
