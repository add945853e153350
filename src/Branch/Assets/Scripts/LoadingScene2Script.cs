using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene2Script : MonoBehaviour
{
    public GameObject player;

    void OnTriggerEnter(Collider other)
    {
        // Any collider entering can trigger the load, but only once both flags on player are set.
        if(player.GetComponent<Flags>().bookCollected == true && player.GetComponent<Flags>().wandCollected == true)
        {

            // Loading by name needs this scene in the build settings under exactly this name.
            SceneManager.LoadScene("Level 2 forest");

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
