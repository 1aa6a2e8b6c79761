using System;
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
		int safeCollisionEventSize = ParticlePhysicsExtensions.GetSafeCollisionEventSize(base.GetComponent<ParticleSystem>());
		// The buffer only grows, to the size Unity reports as safe, so no collision events are
		// dropped.
		if (this.collisionEvents.Length < safeCollisionEventSize)
		{
			this.collisionEvents = new ParticleCollisionEvent[safeCollisionEventSize];
		}
		int collisionEvents = ParticlePhysicsExtensions.GetCollisionEvents(base.GetComponent<ParticleSystem>(), other, this.collisionEvents);
		for (int i = 0; i < collisionEvents; i++)
		{
			Vector3 intersection = this.collisionEvents[i].intersection;
			Vector3 normalized = this.collisionEvents[i].velocity.normalized;
			Vector3 force = normalized * 50f;
			F3DAudioController.instance.ShotGunHit(this.collisionEvents[i].intersection);
			if (other.GetComponent<Rigidbody>() && other.CompareTag("Enemy"))
			{
				UnityEngine.Object.Instantiate<Transform>(this.SmallBlood, intersection, Quaternion.identity);
				try
				{
					other.GetComponent<EnemyHolder>().Enemy.GetComponent<Enemy>()._DamageType = this.DamageType;
					// Each contact event subtracts uron, so six pellets hitting one enemy remove 6
					// × 50 = 300 Hp.
					other.GetComponent<EnemyHolder>().Enemy.GetComponent<Enemy>().Hp -= this.uron;
					// Only events 0 and 6 can spawn a splatter, so one call makes at most two.
					if (other.GetComponent<EnemyHolder>().Enemy.GetComponent<Enemy>().Hp <= 0f && (i == 0 || i == 6))
					{
						UnityEngine.Object.Instantiate<Transform>(this.BloodSpletters, intersection, base.transform.rotation);
					}
				}
				catch
				{
				}
			}
		}
	}
}
