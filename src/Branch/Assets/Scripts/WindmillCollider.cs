using UnityEngine;

public class WindmillCollider : MonoBehaviour
{
	// Start is called before the first frame update

	public GameObject windmill;
    private Animator _animator1;
	void Start()
	{
		_animator1 = windmill.GetComponent<Animator>();
	}

	// Update is called once per frame
	void Update()
	{

	}

    void OnTriggerEnter(Collider other)
    {
        Debug.Log(other.name);

		if (other.CompareTag("normalWind"))
		{
			_animator1.SetBool("windmillIsActive", true);
		}
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("normalWind"))
        {
            _animator1.SetBool("windmillIsActive", false);
        }
    }
    
}
