/*
 * Holds a gravity direction vector that starts pointing straight down.
 */
using UnityEngine;

public class PlayerRotation : MonoBehaviour
{
    public Vector2 gravityDirection = new Vector2(0f, -1f); // down
}
