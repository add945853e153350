using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DisplayText : MonoBehaviour
{    

    public GameObject textpanel;
    public Text text;

    public float textDuration = 4f;
    public float currentTime = 0f;

    /// <summary>
    /// Copies the text from stuff into the panel and hides the panel after time seconds. Each call
    /// starts its own timer, and an earlier timer still hides the panel at its own time.
    /// </summary>
    public void ShowText(Text stuff, int time = 5)
    {
        textpanel.SetActive(true);
        text.text = stuff.text;

        StartCoroutine(WaitForText(time));
    }

    IEnumerator WaitForText(int time)
    { 
        yield return new WaitForSeconds(time);
        textpanel.SetActive(false);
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
