/*
 * Handles collisions from this object's particle system. Each collision event plays a hit sound at
 * its contact point, and hits on an Enemy-tagged object with a Rigidbody spawn blood and subtract
 * uron from the enemy's Hp through its EnemyHolder.
 */
using UnityEngine;

public class F3DShotgun : MonoBehaviour
{
	private int bloodWall;

	public Transform SmallBlood;

	public Transform BloodSpletters;

	public float uron = 50f;

	public int DamageType = 3;

	private ParticleCollisionEvent[] collisionEvents = new ParticleCollisionEvent[16];

	private void OnParticleCollision(GameObject other)
	{
		int safeCollisionEventSize = GetComponent<ParticleSystem>().GetSafeCollisionEventSize();
		// The buffer only grows and is reused across calls.
		if (collisionEvents.Length < safeCollisionEventSize)
		{
			collisionEvents = new ParticleCollisionEvent[safeCollisionEventSize];
		}
		int numCollisionEvents = GetComponent<ParticleSystem>().GetCollisionEvents(other, collisionEvents);
		for (int i = 0; i < numCollisionEvents; i++)
		{
			Vector3 intersection = collisionEvents[i].intersection;
			F3DAudioController.instance.ShotGunHit(intersection);
			if (other.GetComponent<Rigidbody>() && other.CompareTag("Enemy"))
			{
				Instantiate(SmallBlood, intersection, Quaternion.identity);
				try
				{
					other.GetComponent<EnemyHolder>().Enemy.GetComponent<Enemy>()._DamageType = DamageType;
					// Damage applies per event, so three pellets at 50 remove 150 Hp.
					other.GetComponent<EnemyHolder>().Enemy.GetComponent<Enemy>().Hp -= uron;
					// The larger splatter spawns only for events 0 or 6, once Hp reaches zero.
					if (other.GetComponent<EnemyHolder>().Enemy.GetComponent<Enemy>().Hp <= 0f && (i == 0 || i == 6))
					{
						Instantiate(BloodSpletters, intersection, transform.rotation);
					}
				}
				catch
				{
				}
			}
		}
	}
}
