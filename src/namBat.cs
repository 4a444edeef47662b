/*
 * Starts its animation when the "Player"-tagged object stands on top of box. pStopAnim stops it
 * and launches the player upward at 8.
 */
using UnityEngine;

public class namBat : MonoBehaviour
{
    public BoxCollider2D box;
    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();  
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            // Side or underside contacts don't count: the player's bottom must be at or above
            // box's top.
            if (col.collider.bounds.min.y>= box.bounds.max.y)
            {
                anim.enabled = true;
            }    
        }    
    }

    private void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (col.collider.bounds.min.y >= box.bounds.max.y)
            {
                anim.enabled = true;
            }   
        }    
    }
    void pStopAnim()
    {
        anim.enabled = false;
        PlayerController.Instance.rb.velocity = new Vector2(0, 8);
    }
}
