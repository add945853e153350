/*
 * Shows interactionCanvas while an object with a FirstPersonController is inside the trigger and
 * hides it on exit. While in range, each F press flips uiActive.
 */
using UnityEngine;
using UnityEngine.UI;

public class CrowTigger : MonoBehaviour
{
    private bool inRange;
    private bool uiActive;


    public Canvas interactionCanvas;



    void OnTriggerEnter(Collider other)
    {
        // Only the player counts, so other colliders passing through never show the canvas or set
        // inRange.
        if (other.GetComponent<FirstPersonController>() != null)
        {
            interactionCanvas.enabled = true;
            inRange = true;
        }
    }


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F) && inRange)
        {
            // Flips on every press: the first press sets true, the second sets false, and so on.
            if (!uiActive)
            {
                uiActive = true;
            }
            else
            {
                uiActive = false;
            }
             
        }

    }

    void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<FirstPersonController>() != null)
        {
            interactionCanvas.enabled = false;
            inRange = false;
        }

    }

}
