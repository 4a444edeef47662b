using UnityEngine;

public class manhvo : MonoBehaviour
{
    public GameObject[] manh;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < manh.Length; i++)
        {
            // x ranges over -2..2 and y over 0..1, so no piece starts moving downward. Every
            // element needs a Rigidbody2D.
            manh[i].GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-2f, 2f), Random.Range(0f, 1f));
        }
    }
}
