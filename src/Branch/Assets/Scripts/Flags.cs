using UnityEngine;

/// <summary>
/// Pickup flags on the player. The book and wand scripts set them and LoadingScene2Script reads
/// them.
/// </summary>
public class Flags : MonoBehaviour
{

    public bool bookCollected = false;
    public bool wandCollected = false;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
