/*
 * Resets world rotation to identity each frame, cancelling any parent rotation.
 */
using UnityEngine;

public class StillRotation : MonoBehaviour
{
	void Update ()
    {
        transform.rotation = Quaternion.identity;
	}
}
