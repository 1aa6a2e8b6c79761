using UnityEngine;

/// <summary>
/// On melee weapons, fists, the kick collider and the cart: takes uron Hp off the character whose
/// body part it enters, unless that character is its Master.
/// </summary>
public class Damage : MonoBehaviour
{
	public GameObject Master;
	public bool NoDamage;
	public bool Forse;
	public float uron = 50f;
	public int DamageType;

	void OnTriggerEnter(Collider other)
	{
		if (!NoDamage && other.CompareTag("Enemy") && other.GetComponent<EnemyHolder>() && other.GetComponent<EnemyHolder>().Enemy != Master)
		{
			Enemy enemy = other.GetComponent<EnemyHolder>().Enemy.GetComponent<Enemy>();
			enemy._Enemy = Master;
			enemy._DamageType = DamageType;
			enemy.Hp -= uron;
			//Телега сбивает с ног
			if (Forse)
			{
				enemy.RagDollTtue();
			}
		}
	}
}
