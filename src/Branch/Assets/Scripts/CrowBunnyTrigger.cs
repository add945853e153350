using UnityEngine;

public class CrowBunnyTrigger : MonoBehaviour
{
    
    public Dialogue dialogueBunny;

    private bool inRange4;
    private bool engaged;
    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogueBunny);
        engaged = true;
    }



    private void OnTriggerEnter(Collider other)
    {
        inRange4 = true;
    }

    private void OnTriggerExit(Collider other)
    {

        inRange4 = false;
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.F) && inRange4)
        {

            TriggerDialogue();
        }

        if (Input.GetMouseButtonDown(0) && inRange4)
        {

            FindObjectOfType<DialogueManager>().GetComponent<DialogueManager>().DisplayNexSentence();
        }

    }
}
