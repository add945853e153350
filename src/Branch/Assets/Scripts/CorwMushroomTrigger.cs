/*
 * Sets a range flag while any collider is inside the trigger, with no tag filter. Pressing F in
 * range starts the mushroom dialogue on the scene's DialogueManager, and a left click advances it.
 */
using UnityEngine;

public class CorwMushroomTrigger : MonoBehaviour
{

    //mushroom

    public Dialogue dialogueMushroom;

    private bool inRange;
    private bool engaged;

    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogueMushroom);
        engaged = true;
    }


    private void OnTriggerEnter(Collider other)
    {
        inRange = true;
    }

    private void OnTriggerExit(Collider other)
    {

        inRange = false;
    }

    public void Update()
    {
        // Pressing F again restarts the dialogue from its first sentence, because StartDialogue
        // clears the queue.
        if (Input.GetKeyDown(KeyCode.F) && inRange)
        {

            TriggerDialogue();
        }

        if (Input.GetMouseButtonDown(0) && inRange)
        {

            FindObjectOfType<DialogueManager>().DisplayNexSentence();
        }

    }

}
