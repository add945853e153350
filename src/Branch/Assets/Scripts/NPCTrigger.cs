/*
 * Like the crow triggers, F in range starts the assigned dialogue. The first start also calls
 * Progress.addStatus and enables the _standartui canvas, and the engaged flag keeps that from
 * happening again. Clicks advance the dialogue even when out of range.
 */
using UnityEngine;

public class NPCTrigger : MonoBehaviour
{
    
    public Dialogue dialogue;
    public Canvas _standartui;
    private bool inRange;
    private bool engaged;

    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogue);
        // Runs only on the first trigger, so progress is counted once per NPC instance.
        if (!engaged)
        {
            Progress.addStatus();
            _standartui.enabled = true;
        }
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
        if (Input.GetKeyDown(KeyCode.F) && inRange)
        {
            TriggerDialogue();
        }
        // There is no range check, so any left click anywhere advances whichever dialogue is
        // showing.
        if (Input.GetMouseButtonDown(0))
        {
            FindObjectOfType<DialogueManager>().DisplayNexSentence();
        }

    }
}
