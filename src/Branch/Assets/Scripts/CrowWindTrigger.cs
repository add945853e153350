using UnityEngine;

public class CrowWindTrigger : MonoBehaviour
{
    

    public Dialogue dialogueWind;
    
    private bool inRange2;
    private bool engaged;

    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogueWind);
        engaged = true;
    }


    private void OnTriggerEnter(Collider other)
    {
        inRange2 = true;
    }

    private void OnTriggerExit(Collider other)
    {
        
        inRange2 = false;
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.F) && inRange2)
        {
           
                TriggerDialogue();
        }
        
        if (Input.GetMouseButtonDown(0) && inRange2)
        {

             FindObjectOfType<DialogueManager>().GetComponent<DialogueManager>().DisplayNexSentence();
        }

    }


}
