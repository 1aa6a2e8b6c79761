// Replaces the ragdoll get-up sample's StairDismount script: stands a fallen body up again.
using UnityEngine;

public class StairDismount : MonoBehaviour
{
	public bool Fall;
	public bool Stand;

	void Update()
	{
		if (Stand)
		{
			foreach (Transform part in GetComponent<Enemy>().RagdollArray)
			{
				part.GetComponent<Rigidbody>().isKinematic = true;
			}
			GetComponent<Animator>().enabled = true;
			Fall = false;
			Stand = false;
		}
	}
}
