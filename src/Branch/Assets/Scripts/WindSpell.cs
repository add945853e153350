using UnityEngine;
using UnityEngine.UI;

public class WindSpell : MonoBehaviour
{

    public int duration = 1;

    public static bool windSpellIsActive;
    public Image UI;

    private int count;

    private ParticleSystem wind;
    private CapsuleCollider collider;

    // Start is called before the first frame update
    void Start()
    {
     
            wind = GetComponent<ParticleSystem>();
            collider = GetComponent<CapsuleCollider>();
       
    }

    // Update is called once per frame
    void Update()
    {
        // Q is ignored while water runs, and pressing it during wind restarts the count.
        if (Input.GetKeyDown(KeyCode.Q) && !WaterSpell.WaterSpellIsActive)
        {
            wind.Play();


            collider.enabled = true;

            windSpellIsActive = true;

            UI.color = Color.grey;


            count = 0;

            FindObjectOfType<AudioManager>().Play("WindSpell");

            
        }

        //after duration of time passes wind spell is desabled
        if (windSpellIsActive)
        {
            count++;

            // This counts frames, not seconds: duration 1 is 60 Updates, the casting one included.
            if (count >= 60 * duration)
            {
                wind.Stop();
                
                collider.enabled = false;

                windSpellIsActive = false;

                UI.color = Color.white;
            }
        }

    }
}
