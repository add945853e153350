/*
 * Makes a mud patch wet when the active water spell touches it by swapping in wetMatschMat, then
 * restores the original material after 1800 frames. While the mud is wet, a Rabbit-tagged object
 * that enters is stopped and given its death animation. The BlueOrb-tagged object is then set to
 * full scale and its BoxCollider enabled. The Rabbit, WaterSpell and BlueOrb objects are all found
 * by tag, so each must exist in the scene.
 */
using UnityEngine;



public class MatschColliderScript : MonoBehaviour
{

    public GameObject matsch;
    public Material wetMatschMat;
    private int wetTime;
    private MeshRenderer matschMeshRenderer;
    private GameObject rabbit;
    public bool isWet;
    private bool inZone;
    private int count;
    private GameObject waterSpell;
    private MeshRenderer waterMeshRenderer;
    private bool _iswaterMeshRendererNotNull;
    
    private Material oldMaterial;
    
    public bool IsWet
    {
        get { return isWet; }
    }

    // Start is called before the first frame update
    void Start()
    {
        inZone = false;
        isWet = false;

        // 30 * 60 = 1800 frames, about 30 seconds at 60 fps.
        wetTime = 30 * 60;
        count = 0;

        rabbit = GameObject.FindGameObjectWithTag("Rabbit");

        matschMeshRenderer = matsch.GetComponent<MeshRenderer>();


        waterSpell = GameObject.FindWithTag("WaterSpell");
        waterMeshRenderer = waterSpell.GetComponent<MeshRenderer>();
        // The null check is cached once, and a null renderer means the spell can never wet the
        // mud.
        _iswaterMeshRendererNotNull = waterMeshRenderer != null;

        // The material kept here is what Update restores when the wet time runs out.
        oldMaterial = matschMeshRenderer.material;

    }

    // Update is called once per frame
    void Update()
    {
        if (isWet)
        {
            // The count runs from 0 to 1800, and on the next frame the mud dries and the count
            // returns to 0.
            if (count < wetTime)
            {
                count++;
            }
            else
            {
                matschMeshRenderer.material = oldMaterial;
                isWet = false;
                count = 0;
            }

        }
    }


    private void OnTriggerEnter(Collider other)
    {
        // The rabbit only dies if the mud is still wet when it enters, so it must step in within
        // the wet window.
        if (other.CompareTag("Rabbit") && isWet)
        {
            Debug.Log("Shound die");
            rabbit.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 0.0f;
            rabbit.GetComponent<Animator>().SetBool("isDead", true);
            
            // The orb is found at that moment, so it must be active in the scene when the rabbit
            // dies.
            GameObject blueOrb = GameObject.FindGameObjectWithTag("BlueOrb");
            blueOrb.transform.localScale = Vector3.one;
            var collider = blueOrb.GetComponent<BoxCollider>();
            collider.enabled = true;

        }

        if (other.CompareTag("WaterSpell"))
        {
            inZone = true;

            // A renderer that is turned on is the sign of an active spell, since WaterSpell hides
            // the mesh when the spell ends.
            if (_iswaterMeshRendererNotNull && waterMeshRenderer.enabled)
            {
                matschMeshRenderer.material = wetMatschMat;
                // Soaking the mud again while it is already wet does not reset count, so the
                // drying time is not extended.
                isWet = true;
            }
            
        }
    }

        
    private void OnTriggerExit(Collider other)
    {
        if(other.CompareTag("WaterSpell"))
        {
            inZone = false;
        }
    }


}
