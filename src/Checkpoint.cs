/*
 * Holds the next waypoint; getNext just returns Next.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
	public Transform Next;

	public Transform getNext()
	{
		return Next;
	}
}
