/*
 * When an object tagged "Player" hits this box, the box is removed and EffectVo is spawned where
 * it stood. Destroy is deferred to the end of the frame, so transform is still readable.
 */
using UnityEngine;

public class DestroyBox : MonoBehaviour
{
    public GameObject EffectVo;
    private void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            Destroy(gameObject);
            Instantiate(EffectVo, transform.position, transform.rotation);
        }    
    }
}
