/*
 * Caps the frame rate at 30, keeps the screen awake, keeps its object across scene loads, and
 * quits when Escape is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NoDestroy : MonoBehaviour
{
	// Use this for initialization
	void Awake ()
    {
        Application.targetFrameRate = 30;
       
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        DontDestroyOnLoad(this.gameObject);
    }

    void  Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.Quit();
    }
}
