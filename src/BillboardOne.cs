/*
 * Switches an object between three display modes: mesh shown, billboard shown, or neither.
 */
using UnityEngine;

public class BillboardOne : MonoBehaviour {
    public GameObject	theMesh;
    public GameObject theBB;

    /// <summary>
    /// Holds 0 for mesh, 1 for billboard and 2 for none; starting at -1 lets the first call of any
    /// setter apply, and a repeated call returns without touching SetActive.
    /// </summary>
    private int currentState = -1;

    public void SetMESH()
    {
        if(currentState == 0)
        {
            return;
        }
        currentState = 0;
        theMesh.SetActive(true);
        theBB.SetActive(false);
    }

    public void SetBB()
    {
        if(currentState == 1)
        {
            return;
        }
        currentState = 1;
        theMesh.SetActive(false);
        theBB.SetActive(true);
    }
    public void SetNO()
    {
        if (currentState == 2)
        {
            return;
        }
        currentState = 2;
        theMesh.SetActive(false);
        theBB.SetActive(false);
    }



}
