// Stand-in for the first-person controller asset the player carries: W/A/S/D walk, Space jumps when grounded and the player
// falls back. isGrounded is read from the height before the frame's move, so the frame of the jump still reads grounded.
using UnityEngine;

public class FirstPersonController : MonoBehaviour
{
    public bool isGrounded = true;
    public float walkSpeed = 5f;
    public float jumpPower = 5f;
    public float gravity = 9.81f;

    private float rise;

    void Update()
    {
        Vector3 position = transform.position;
        isGrounded = position.y <= 0f;

        if (isGrounded && Input.GetKeyDown(KeyCode.Space))
        {
            rise = jumpPower;
        }

        position.x += (Axis(KeyCode.D) - Axis(KeyCode.A)) * walkSpeed * Time.deltaTime;
        position.z += (Axis(KeyCode.W) - Axis(KeyCode.S)) * walkSpeed * Time.deltaTime;

        rise -= gravity * Time.deltaTime;
        position.y += rise * Time.deltaTime;
        if (position.y <= 0f)
        {
            position.y = 0f;
            rise = 0f;
        }

        transform.position = position;
    }

    private float Axis(KeyCode key)
    {
        return Input.GetKey(key) ? 1f : 0f;
    }
}
