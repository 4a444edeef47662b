using UnityEngine;

public class DestroyObj : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The object removes itself 3 seconds after Start.
        Destroy(gameObject, 3f);
    }

    private void pDesTroy()
    {
        Destroy(gameObject);
    }
}
