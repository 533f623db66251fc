/*
 * Detaches from its parent, then destroys itself in the first frame that no object tagged
 * Pass_Char exists.
 */
using UnityEngine;

public class DestroyDrop_Point : MonoBehaviour
{

    void Start()
    {
        transform.parent = null;
    }

    void Update()
    {
        GameObject finding = GameObject.FindGameObjectWithTag("Pass_Char");
        if(!finding)
        {
            Destroy(this.gameObject);
        }
        return;
    }
}
