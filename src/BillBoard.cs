/*
 * Copies the main camera's rotation onto this object every frame; Awake caches both transforms, so
 * Camera.main must exist then.
 */
using UnityEngine;

public class BillBoard : MonoBehaviour {
    private Transform thisTransform;

    private Transform camTransform;

    // Use this for initialization
    void Awake()
    {
        thisTransform = this.transform;

        camTransform = Camera.main.transform;
    }


    void Update()
    {
        thisTransform.rotation = camTransform.rotation;

    }
}
