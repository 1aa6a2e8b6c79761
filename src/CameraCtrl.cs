using UnityEngine;

/// <summary>
/// Turns about the target with the mouse and stays behind and above it, looking at it, until
/// Block is set.
/// </summary>
public class CameraCtrl : MonoBehaviour
{
	public Transform Target;
	public float distance = 4f;
	public float height = 2f;
	public bool Block;
	float x;

	void LateUpdate()
	{
		if (!Block)
		{
			x += Input.GetAxis("Mouse X");
			transform.position = Target.position + Quaternion.Euler(0, x, 0) * new Vector3(0, height, -distance);
			transform.LookAt(Target.position);
		}
	}
}
