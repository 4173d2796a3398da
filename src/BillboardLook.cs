/*
 * Each frame, turns this object to face the same direction as the main camera, which is cached in
 * Awake.
 */
using UnityEngine;

public class BillboardLook : MonoBehaviour {

    Camera m_Camera;

    private Transform thisTransform;

    // Use this for initialization
    void Awake()
    {
        m_Camera = Camera.main;

        thisTransform = this.transform;

    }


    void Update()
    {
        // The look target is a point one unit along the camera's forward, and the camera's up is
        // used as up.
        thisTransform.LookAt(this.transform.position + m_Camera.transform.rotation * Vector3.forward, m_Camera.transform.rotation * Vector3.up);

    }
}
