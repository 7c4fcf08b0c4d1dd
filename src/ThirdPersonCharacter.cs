using UnityEngine;

/// <summary>
/// Moves and turns a character along a direction at its move speed.
/// </summary>
public class ThirdPersonCharacter : MonoBehaviour
{
    public float moveSpeed = 1f;

    /// <summary>
    /// Units per second of the last move.
    /// </summary>
    public Vector3 velocity { get; private set; }

    /// <summary>
    /// A move longer than 1 is taken as its direction; the body turns to face it on the ground.
    /// </summary>
    public void Move(Vector3 move, bool isMoving)
    {
        if (move.magnitude > 1f)
        {
            move.Normalize();
        }
        velocity = isMoving ? move * moveSpeed : Vector3.zero;
        if (velocity.sqrMagnitude <= 0f)
        {
            return;
        }
        transform.position += velocity * Time.deltaTime;
        Vector3 facing = new Vector3(move.x, 0f, move.z);
        if (facing.sqrMagnitude > 0f)
        {
            transform.rotation = Quaternion.LookRotation(facing);
        }
    }
}
