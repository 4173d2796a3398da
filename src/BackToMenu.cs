/*
 * Public handlers that each load one fixed scene by name, replacing the current scene; Main has an
 * empty body.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;


[System.Serializable]
public class BackToMenu : MonoBehaviour
{
    public virtual void Back()
    {
        // LoadScene by name only works for scenes included in the build.
        SceneManager.LoadScene("Menu");
    }
    public virtual void ToStandard()
    {
        SceneManager.LoadScene("Presentation - Standard");
    }
    public virtual void ToRacer()
    {
        SceneManager.LoadScene("Presentation - Racer");
    }

    public virtual void Main()
    {
        
    }
}
