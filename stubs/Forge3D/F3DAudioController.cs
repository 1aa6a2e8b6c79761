// Replaces the effect pack's F3DAudioController script: plays each shot and hit clip at its point.
using UnityEngine;

public class F3DAudioController : MonoBehaviour
{
	public static F3DAudioController instance;

	public AudioClip vulcanShot;
	public AudioClip vulcanHit;
	public AudioClip shotGunShot;
	public AudioClip shotGunHit;
	public AudioClip sniperShot;
	public AudioClip railGunShot;
	public AudioClip railGunHit;

	void Awake()
	{
		instance = this;
	}

	public void VulcanShot(Vector3 position) { AudioSource.PlayClipAtPoint(vulcanShot, position); }
	public void VulcanHit(Vector3 position) { AudioSource.PlayClipAtPoint(vulcanHit, position); }
	public void ShotGunShot(Vector3 position) { AudioSource.PlayClipAtPoint(shotGunShot, position); }
	public void ShotGunHit(Vector3 position) { AudioSource.PlayClipAtPoint(shotGunHit, position); }
	public void SniperShot(Vector3 position) { AudioSource.PlayClipAtPoint(sniperShot, position); }
	public void RailGunShot(Vector3 position) { AudioSource.PlayClipAtPoint(railGunShot, position); }
	public void RailGunHit(Vector3 position) { AudioSource.PlayClipAtPoint(railGunHit, position); }
}
