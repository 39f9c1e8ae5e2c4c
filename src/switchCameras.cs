/*
 * Switches the view either by flipping the enabled flags of two assigned cameras or by cycling
 * through every camera found at wake-up, enabling only the chosen one.
 */
using UnityEngine;
using UnityEngine.UI;

public class switchCameras : MonoBehaviour {

    private Camera[] cams;
    private Camera current;
    private int index;
    private int first, last;

    public Camera Camera1;
    public Camera Camera2;

    // Use this for initialization
    void Awake()
    {
        cams = (Camera[])FindObjectsOfType(typeof(Camera));
        // Upper bound for the cycle index; with three cameras it is 2.
        last = cams.Length - 1;
    }

    void Start()
    {
        Camera1.enabled = true;
        Camera2.enabled = false;
    }
	
	void Update () {
	
	}

    public void SwitchCameras()
    {
        Camera1.enabled = !Camera1.enabled;
        Camera2.enabled = !Camera2.enabled;
    }

    public void SwitchBetweenCameras()
    {
        // With last = 2, the fourth call sees index 3 and wraps to first, which stays 0.
        if (index > last)
        {
            index = first;
        }

        Camera.SetupCurrent(cams[index]);

        for (int i = 0; i < cams.Length; i++)
        {
            if (cams[i] == Camera.current)
            {
                cams[i].enabled = true;
            }
            else
            {
                cams[i].enabled = false;
            }
        }

        index++;
        // The printed index is already one past the chosen camera.
        print(Camera.current.gameObject.name + " Index = " + index); 
    }


    public void ChangeCamera()
    {

        // If neither camera is active, nothing changes.
        if (Camera1.camera.active)
        {
            Camera2.camera.active = true;
            Camera1.camera.active = false;
        }
        else if (Camera2.camera.active)
        {
            Camera1.camera.active = true;
            Camera2.camera.active = false;
        }
    }

}
