/*
 * While any collider is in the trigger, F sets wandCollected on the player's Flags component,
 * plays Plop and destroys the wand object.
 */
using UnityEngine;

public class magicWandScript : MonoBehaviour
{

    public GameObject player;
    public GameObject magicWand;

    private bool pickupable;

    void OnTriggerEnter(Collider other)
    {

        pickupable = true;
    }

    void OnTriggerExit(Collider other)
    {
        pickupable = false;

    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(pickupable && Input.GetKeyDown(KeyCode.F))
        {
            // Together with bookCollected, this flag is what lets LoadingScene2Script load the
            // forest level.
            player.GetComponent<Flags>().wandCollected = true;
            FindObjectOfType<AudioManager>().Play("Plop");
            Destroy(magicWand);
        }

    }
}
