/*
 * Wind-crow variant of the dialogue trigger. Any collider entering marks it in range, F starts
 * dialogueWind through the DialogueManager, and a left click advances the sentences.
 */
using UnityEngine;

public class CrowWindTrigger : MonoBehaviour
{
    

    public Dialogue dialogueWind;
    
    private bool inRange;
    private bool engaged;

    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogueWind);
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
        // F restarts the dialogue each time, since StartDialogue replaces the queue contents.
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
