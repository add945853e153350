/*
 * While any collider is in the trigger, F plays one of four random meow sounds. It then passes
 * this object's Text component to the DisplayText on textPanel, which shows it for 2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputText : MonoBehaviour
{
    
    public GameObject textPanel;
    public Text displayedText;
    private bool displayed = false;

    private bool inRange = false;

    void OnTriggerEnter(Collider other)
    {
        inRange = true;
    }

    void OnTriggerExit(Collider other)
    {
        inRange = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        
                
    }

    // Update is called once per frame
    void Update()
    {
        
        if(Input.GetKeyDown(KeyCode.F) && inRange == true)
        {
            // The int overload of Random.Range excludes its maximum, so this plays Meow1 to Meow4
            // and never Meow5.
            FindObjectOfType<AudioManager>().Play("Meow" + Random.Range(1, 5));
            // Reread on each press, so the shown text follows whatever this object's Text holds at
            // that moment.
            displayedText = gameObject.GetComponent<Text>();
            textPanel.GetComponent<DisplayText>().ShowText(displayedText, 2);
        }
        
    }
}
