/*
 * Drives the dialogue panel. StartDialogue opens it through the animator's isOpen flag, loads the
 * sentences into a queue and shows the first one. Each DisplayNexSentence call shows the next
 * sentence, and the panel closes once the queue is empty. The queue is created in Start, so
 * dialogue calls need this component's Start to have run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour
{
    public Text nameText;
    public Text dialogueText;
    public Animator animator;

    Queue<string> sentences;

    void Start()
    {
       sentences = new Queue<string>();
    }

    public void StartDialogue(Dialogue dialogue)
    {

        animator.SetBool("isOpen", true);
        

        nameText.text = dialogue.name;

        // Clearing drops the unread sentences of an earlier dialogue that was not finished.
        sentences.Clear();

        foreach (string sentence in dialogue.sentences)
        {
            Debug.Log("enqueued: " + sentence);
            sentences.Enqueue(sentence);
        }

        DisplayNexSentence();

    }

    public void DisplayNexSentence()
    {

        

        // A dialogue with no sentences closes right away on its first display call.
        if (sentences.Count == 0)
        {

            EndDialogue();
            return;
        }

        string sentence = sentences.Dequeue();
        Debug.Log(sentence);
        dialogueText.text = sentence;

    }

    void EndDialogue()
    {

        animator.SetBool("isOpen", false);

    }
}
