/*
 * Lets the player open or close a fence gate with F while standing in this trigger zone. Each
 * press toggles the gate's DoorController, then reads its new state. It enables the gate's
 * BoxCollider and plays DoorClose when closed, and disables it and plays DoorOpen when open.
 */
using UnityEngine;
using BrokenVector.LowPolyFencePack;

public class FenceCollider : MonoBehaviour
{
    public GameObject fence;

    private DoorController controller;
    private Collider fenceCollider;
    private bool inZone;

    // Start is called before the first frame update
    void Start()
    {
        controller = fence.GetComponent<DoorController>();
        // This BoxCollider is what blocks the player, so its enabled state has to follow the door
        // state.
        fenceCollider = fence.GetComponent<BoxCollider>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F) && inZone)
        {
            controller.ToggleDoor();
            // The state is read after ToggleDoor. If the controller reports neither closed nor
            // open, neither branch runs and the collider and sound are left unchanged.
            if (controller.IsDoorClosed)
            {
                fenceCollider.enabled = true;
                FindObjectOfType<AudioManager>().Play("DoorClose");
                
               

            }
            else if(controller.IsDoorOpen)
            {
                fenceCollider.enabled = false;
                
                FindObjectOfType<AudioManager>().Play("DoorOpen");
                

            }


            
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only objects with a FirstPersonController set the zone flag.
        if (other.GetComponent<FirstPersonController>())
        {
            inZone = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.GetComponent<FirstPersonController>())
        {
            inZone = false;
        }
    }

}
