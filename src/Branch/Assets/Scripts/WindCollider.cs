/*
 * Starts this object's wind particle system when a normalWind-tagged collider enters the trigger,
 * and enables the system's CapsuleCollider so its wind can affect other objects. After just over
 * time × 60 frames it stops the particles and disables the collider again.
 */
using UnityEngine;

public class WindCollider : MonoBehaviour
{
    public ParticleSystem particleSystem;
    public int time = 10;
    private Collider _particleCollider;

    private int count;
    private bool isActive;

    // Start is called before the first frame update
    void Start()
    {
        // Requires a CapsuleCollider on the particle system's object.
        _particleCollider = particleSystem.GetComponent<CapsuleCollider>();

        count = 0;
        isActive = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isActive)
        {
            // With time = 10, the count climbs to 601 and the stop happens on the next frame,
            // about 10 seconds at 60 fps.
            if (count > time * 60)
            {
                particleSystem.Stop();
                isActive = false;
                _particleCollider.enabled = false;
                
                count = 0;
            }
            else
            {
                count++;
            }

        }
    }


    private void OnTriggerEnter(Collider other)
    {
        
        Debug.Log(other.tag);

        // Skips the particle object's own collider, so the wind this component enables cannot
        // retrigger it.
        if (other.CompareTag("normalWind") && other.gameObject != _particleCollider.gameObject)
        {
            particleSystem.Play();
            _particleCollider.enabled = true;
            // Reentering while active does not reset the count, so the wind is not extended.
            isActive = true;
        }


    }
}
