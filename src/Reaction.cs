using UnityEngine;

/// <summary>
/// On a character's DeadArea: shoppers that enter it, other than the attacker, react; after a
/// fatal hit they first take the attacker as their target.
/// </summary>
public class Reaction : MonoBehaviour
{
	public GameObject Enemy;
	public bool Second;

	void OnTriggerEnter(Collider other)
	{
		EnemyController _EnemyController = other.GetComponent<EnemyController>();
		if (_EnemyController && _EnemyController.enabled && other.gameObject != Enemy)
		{
			if (Second)
			{
				_EnemyController.player = Enemy;
			}
			_EnemyController.AttakReactionF();
		}
	}
}
