using UnityEngine;

public class CorwMushroomTrigger : MonoBehaviour
{

    //mushroom

    public Dialogue dialogueMushroom;

    private bool inRange3;
    private bool engaged;

    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogueMushroom);
        engaged = true;
    }


    private void OnTriggerEnter(Collider other)
    {
        inRange3 = true;
    }

    private void OnTriggerExit(Collider other)
    {

        inRange3 = false;
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.F) && inRange3)
        {

            TriggerDialogue();
        }

        if (Input.GetMouseButtonDown(0) && inRange3)
        {

            FindObjectOfType<DialogueManager>().GetComponent<DialogueManager>().DisplayNexSentence();
        }

    }

}
