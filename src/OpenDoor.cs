using UnityEngine;

public class OpenDoor : MonoBehaviour
{
	bool Open;

	/// <summary>
	/// Turns the door 90 degrees about Y once; a second call leaves it open as it is.
	/// </summary>
	public void OpenDoorF()
	{
		if (!Open)
		{
			transform.Rotate(0, 90, 0);
			Open = true;
		}
	}
}
