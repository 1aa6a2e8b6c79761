using UnityEngine;

/// <summary>
/// Holds the right hand on the cart's handle until Uletel() lets go for good.
/// </summary>
public class Ik : MonoBehaviour
{
	public bool ikActive;
	public Transform TelegaHand;

	void OnAnimatorIK()
	{
		if (ikActive)
		{
			Animator myAnimator = GetComponent<Animator>();
			myAnimator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1);
			myAnimator.SetIKPosition(AvatarIKGoal.RightHand, TelegaHand.position);
			myAnimator.SetIKRotation(AvatarIKGoal.RightHand, TelegaHand.rotation);
		}
	}

	public void Uletel()
	{
		ikActive = false;
	}
}
