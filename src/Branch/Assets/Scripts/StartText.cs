using UnityEngine;
using UnityEngine.UI;

public class StartText : MonoBehaviour
{    
    public GameObject textPanel;
    public Text displayedText;
    private bool displayed = false;

    void OnTriggerEnter(Collider other)
    {

        
        // displayed makes this fire only once per component, on the first collider to enter. The
        // meow is Meow1 to Meow4 and the text shows for 5 seconds.
        if (!displayed)
        {
            displayedText = gameObject.GetComponent<Text>();
            FindObjectOfType<AudioManager>().Play("Meow" + Random.Range(1, 5));
            textPanel.GetComponent<DisplayText>().ShowText(displayedText, 5);
            displayed = true;
        }

    }


    // Start is called before the first frame update
    void Start()
    {
    }

        // Update is called once per frame
        void Update()
        {

        }
}
