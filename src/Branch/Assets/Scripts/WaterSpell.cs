/*
 * Pressing E casts a water spell, but not while the wind spell is active. It shows this object's
 * mesh, enables its BoxCollider, sets the static WaterSpellIsActive flag, greys the UI icon and
 * plays a sound. Update counts frames and ends the spell after 60 × duration frames by hiding the
 * mesh, disabling the collider, clearing the flag and whitening the icon.
 */
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.UI;

public class WaterSpell : MonoBehaviour
{

    public int duration = 1;

    /// <summary>
    /// Static so other scripts can read the spell state without a reference.
    /// </summary>
    public static bool WaterSpellIsActive;
    public Image UI;

    private int count;

    private MeshRenderer meshRenderer;
    private BoxCollider collider;

    // Start is called before the first frame update
    void Start()
    {
     
            meshRenderer = GetComponent<MeshRenderer>();
            collider = GetComponent<BoxCollider>();
       
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && !WindSpell.windSpellIsActive)
        {
            meshRenderer.enabled = true;


            collider.enabled = true;

            WaterSpellIsActive = true;

            UI.color = Color.grey;


            // Recasting during an active spell resets the count, which extends the spell.
            count = 0;

            FindObjectOfType<AudioManager>().Play("WaterSpell");

            
        }

        //after duration of time passes water spell is desabled
        if (WaterSpellIsActive)
        {
            // The count is also increased on the cast frame. With duration 1, the spell ends on
            // the 60th frame, counting that one.
            count++;

            if (count >= 60 * duration)
            {
                meshRenderer.enabled = false;
                
                collider.enabled = false;

                WaterSpellIsActive = false;

                UI.color = Color.white;
            }
        }

    }
}
