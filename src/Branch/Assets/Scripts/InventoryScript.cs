/*
 * Keeps three orb flags in static fields, so every instance and any caller of the static methods
 * share one set. Start clears the flags and caches the renderers and capsule colliders of four
 * barrier rocks. Update then removes the second-puzzle rocks once the green orb flag is set, and
 * the third-puzzle rocks once the blue flag is set. Other code changes the flags through switchOrb
 * and reads them through the getters or getOrbStatus.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryScript : MonoBehaviour

{

    public GameObject barrierSecondPuzzleFirstRock;
    public GameObject barrierSecondPuzzleSecondRock;
    public GameObject barrierThirdPuzzleFirstRock;
    public GameObject barrierThirdPuzzleSecondRock;

    /// <summary>
    /// Static fields outlive this component and scene loads. Only Start resets them.
    /// </summary>
    private static bool gotBlueOrb;
    private static bool gotGreenOrb;
    private static bool gotPinkOrb;
    
    /// <summary>
    /// The renderer and collider references are cached in Start, so Update does no lookups.
    /// </summary>
    private MeshRenderer _secondPuzzleFirstRockRenderer;
    private MeshRenderer _secondPuzzleSecondRockRenderer;
    private Collider _secondPuzzleFirstRockCollider;
    private Collider _secondPuzzleSecondRockCollider;

    private MeshRenderer _thirdPuzzleFirstRockRenderer;
    private MeshRenderer _thirdPuzzleSecondRockRenderer;
    private Collider _thirdPuzzleFirstRockCollider;
    private Collider _thirdPuzzleSecondRockCollider;


    // Start is called before the first frame update
    void Start()
    {
        _secondPuzzleFirstRockRenderer = barrierSecondPuzzleFirstRock.GetComponent<MeshRenderer>();
        _secondPuzzleSecondRockRenderer = barrierSecondPuzzleSecondRock.GetComponent<MeshRenderer>();

        _thirdPuzzleFirstRockRenderer = barrierThirdPuzzleFirstRock.GetComponent<MeshRenderer>();
        _thirdPuzzleSecondRockRenderer = barrierThirdPuzzleSecondRock.GetComponent<MeshRenderer>();
        
        // Looks for CapsuleCollider specifically. A rock with another collider type would leave
        // this field null.
        _secondPuzzleFirstRockCollider = barrierSecondPuzzleFirstRock.GetComponent<CapsuleCollider>();
        _secondPuzzleSecondRockCollider = barrierSecondPuzzleSecondRock.GetComponent<CapsuleCollider>();
        
        _thirdPuzzleFirstRockCollider = barrierThirdPuzzleFirstRock.GetComponent<CapsuleCollider>();
        _thirdPuzzleSecondRockCollider = barrierThirdPuzzleSecondRock.GetComponent<CapsuleCollider>();

        
        // Clears progress shared with all instances. Another instance's Start also resets orbs
        // already collected.
        gotGreenOrb = false;
        gotBlueOrb = false;
        gotPinkOrb = false;

    }

    // Update is called once per frame
    void Update()
    {

        // Removal is one-way. If the flag is toggled back to false, nothing here re-enables the
        // rocks.
        if (gotGreenOrb)
        {
            _secondPuzzleFirstRockRenderer.enabled = false;
            _secondPuzzleSecondRockRenderer.enabled = false;

            _secondPuzzleFirstRockCollider.enabled = false;
            _secondPuzzleSecondRockCollider.enabled = false;

        }

        // The pink orb has no barrier here and is only reported through the getters.
        if (gotBlueOrb)
        {
            _thirdPuzzleFirstRockRenderer.enabled = false;
            _thirdPuzzleSecondRockRenderer.enabled = false;
            
            _thirdPuzzleFirstRockCollider.enabled = false;
            _thirdPuzzleSecondRockCollider.enabled = false;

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

    /// <summary>
    /// Maps the object's tag to its flag. Any other tag logs the tag and reports false.
    /// </summary>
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
    
    /// <summary>
    /// Toggles instead of setting, so calling it twice for the same orb leaves the flag as it was.
    /// An unknown tag only logs.
    /// </summary>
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
