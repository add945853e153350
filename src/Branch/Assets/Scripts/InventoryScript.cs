using UnityEngine;
using UnityEngine.UI;

public class InventoryScript : MonoBehaviour

{

    public GameObject barrierSecondPuzzleFirstRock;
    public GameObject barrierSecondPuzzleSecondRock;
    public GameObject barrierThirdPuzzleFirstRock;
    public GameObject barrierThirdPuzzleSecondRock;

    private static bool gotBlueOrb;
    private static bool gotGreenOrb;
    private static bool gotPinkOrb;
    
    private MeshRenderer _meshRenderer11;
    private MeshRenderer _meshRenderer12;
    private Collider _collider11;
    private Collider _collider12;

    private MeshRenderer _meshRenderer21;
    private MeshRenderer _meshRenderer22;
    private Collider _collider21;
    private Collider _collider22;


    // Start is called before the first frame update
    void Start()
    {
        _meshRenderer11 = barrierSecondPuzzleFirstRock.GetComponent<MeshRenderer>();
        _meshRenderer12 = barrierSecondPuzzleSecondRock.GetComponent<MeshRenderer>();

        _meshRenderer21 = barrierThirdPuzzleFirstRock.GetComponent<MeshRenderer>();
        _meshRenderer22 = barrierThirdPuzzleSecondRock.GetComponent<MeshRenderer>();
        
        _collider11 = barrierSecondPuzzleFirstRock.GetComponent<CapsuleCollider>();
        _collider12 = barrierSecondPuzzleSecondRock.GetComponent<CapsuleCollider>();
        
        _collider21 = barrierThirdPuzzleFirstRock.GetComponent<CapsuleCollider>();
        _collider22 = barrierThirdPuzzleSecondRock.GetComponent<CapsuleCollider>();

        
        gotGreenOrb = false;
        gotBlueOrb = false;
        gotPinkOrb = false;

    }

    // Update is called once per frame
    void Update()
    {

        if (gotGreenOrb)
        {
            _meshRenderer11.enabled = false;
            _meshRenderer12.enabled = false;

            _collider11.enabled = false;
            _collider12.enabled = false;

        }

        if (gotBlueOrb)
        {
            _meshRenderer21.enabled = false;
            _meshRenderer22.enabled = false;
            
            _collider21.enabled = false;
            _collider22.enabled = false;

        }


    }
    
    public static bool getBlueOrbStatus()
    {
        return gotBlueOrb;
    }
    public static bool getGreenOrbStatus()
    {
        return gotGreenOrb;
    }
    public static bool getPinkOrbStatus()
    {
        return gotPinkOrb;
    }

    public static bool getOrbStatus(GameObject orb)
    {
        Debug.Log(orb.tag);
        
        switch (orb.tag)
        {
            case "GreenOrb":
                return gotGreenOrb;
            case "BlueOrb":
                return gotBlueOrb;
            case "PinkOrb":
                return gotPinkOrb;
            default:
                Debug.Log(orb.tag);
                return false;
        }
        
    }
    
    public static void switchOrb(GameObject orb)
    {
        switch (orb.tag)
        {
            case "GreenOrb":
                gotGreenOrb = !gotGreenOrb;
                break;
            case "BlueOrb":
                gotBlueOrb = !gotBlueOrb;
                break;
            case "PinkOrb":
                gotPinkOrb = !gotPinkOrb;
                break;
            default:
                Debug.Log(orb.tag);
                break;
        }
        
        Debug.Log("Blue: " + gotBlueOrb + " --- Green: " + gotGreenOrb + " --- Pink:" + gotPinkOrb );

    }
    
}
