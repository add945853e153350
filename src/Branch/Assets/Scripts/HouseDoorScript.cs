/*
 * Opens a door animation once per visit: F inside the trigger sets isOpening and plays DoorOpen.
 * Leaving the trigger clears isOpening, plays InDoorClose if the door was opened, and resets the
 * flag so the next visit can open it again.
 */
using UnityEngine;

public class HouseDoorScript : MonoBehaviour
{

    private Animator _doorAnim;

    private bool inRange;

    private bool opened = false;
    void OnTriggerEnter(Collider other)
    {
        inRange = true;
    }

    void OnTriggerExit(Collider other)
    {

        inRange = false;
        // The door closes on every exit, whether or not it was opened.
        _doorAnim.SetBool("isOpening", false);
        
        if (opened == true)
        {
            FindObjectOfType<AudioManager>().Play("InDoorClose");
        }

        opened = false;
    }

    private void Start()
    {
        // Requires the parent's first child to carry the door's Animator. Otherwise _doorAnim is
        // null and later calls fail.
        _doorAnim = transform.parent.GetChild(0).GetComponent<Animator>();
    }
    // Update is called once per frame
    void Update()
    {
            if (opened == false)
            {
                if (Input.GetKeyDown(KeyCode.F) && inRange == true)
                {
                    

                    if (opened == false)
                    {
                        _doorAnim.SetBool("isOpening", true);
                        FindObjectOfType<AudioManager>().Play("DoorOpen");
                        opened = true;
                    }

                }
            }
    }
}
