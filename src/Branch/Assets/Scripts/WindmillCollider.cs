using UnityEngine;

public class WindmillCollider : MonoBehaviour
{
	// Start is called before the first frame update

	public GameObject windmill;
    private Animator _animator;
	void Start()
	{
		_animator = windmill.GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update()
	{

	}

    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.name);

		// The windmill animates after a normalWind collider enters and stops when one leaves.
		if (other.CompareTag("normalWind"))
		{
			_animator.SetBool("windmillIsActive", true);
		}
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("normalWind"))
        {
            _animator.SetBool("windmillIsActive", false);
        }
    }
    
}
