/*
 * Hands a kinematic Rigidbody over to physics once an object on layer 8 collides with it.
 */
using UnityEngine;

public class BeginKine : MonoBehaviour {

    void OnCollisionEnter(Collision check)
    {
        if(check.gameObject.layer == 8 && GetComponent<Rigidbody>().isKinematic)
        {
            GetComponent<Rigidbody>().isKinematic = false;
        }
    }


	
}
