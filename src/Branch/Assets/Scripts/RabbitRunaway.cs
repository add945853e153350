/*
 * Makes the NavMeshAgent flee whenever the player comes closer than EnemyDistanceRun. It steers to
 * a point mirrored away from the player and turns on the isMoving animation flag.
 */
using UnityEngine;
using UnityEngine.AI;

public class RabbitRunaway : MonoBehaviour
{
	private NavMeshAgent _agent;
	public GameObject Player;
	private Animator _animator;
	private string animationTag = "isMoving";
	public float EnemyDistanceRun = 4.0f;

	void Start()
	{
		_animator = GetComponent<Animator>();
		_agent = GetComponent<NavMeshAgent>();
	}

	// Update is called once per frame
	void Update()
	{
		if (Vector3.Distance(transform.position, Player.transform.position) < EnemyDistanceRun)
		{
			Vector3 dirToPlayer = transform.position - Player.transform.position;
			// For example, with the rabbit at (2,0,0) and the player at (0,0,0), the distance is 2
			// < 4, so the target is (4,0,0). This is twice as far from the player, in the same
			// direction.
			Vector3 newPos = transform.position + dirToPlayer;
			_agent.SetDestination(newPos);
			// The flag is only ever set here, never cleared.
			if (!_animator.GetBool(animationTag))
			{
				_animator.SetBool(animationTag, true);
			}
		}
	}
}
