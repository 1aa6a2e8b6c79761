// Stand-in for the Unity engine: Animator, rendering, audio, particles, UI text and the nav agent.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		readonly Dictionary<AvatarIKGoal, float> ikWeights = new Dictionary<AvatarIKGoal, float>();
		readonly Dictionary<AvatarIKGoal, Vector3> ikPositions = new Dictionary<AvatarIKGoal, Vector3>();
		readonly Dictionary<AvatarIKGoal, Quaternion> ikRotations = new Dictionary<AvatarIKGoal, Quaternion>();

		T Get<T>(string name) { return parameters.TryGetValue(name, out object v) ? (T)v : default(T); }

		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { return Get<int>(name); }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return Get<bool>(name); }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { return Get<float>(name); }

		/// <summary>Moves the value toward the target, covering deltaTime / dampTime of the gap.</summary>
		public void SetFloat(string name, float value, float dampTime, float deltaTime)
		{
			float current = GetFloat(name);
			SetFloat(name, current + (value - current) * Mathf.Clamp01(deltaTime / dampTime));
		}

		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { ikWeights[goal] = value; }
		public float GetIKPositionWeight(AvatarIKGoal goal) { ikWeights.TryGetValue(goal, out float v); return v; }
		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { ikPositions[goal] = goalPosition; }
		public Vector3 GetIKPosition(AvatarIKGoal goal) { ikPositions.TryGetValue(goal, out Vector3 v); return v; }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { ikRotations[goal] = goalRotation; }
		public Quaternion GetIKRotation(AvatarIKGoal goal) { ikRotations.TryGetValue(goal, out Quaternion v); return v; }
	}

	public class Material : Object
	{
		public Color color;
		public Texture mainTexture;

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Texture : Object
	{
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		bool ownMaterial;

		/// <summary>The first get makes this renderer its own copy of the shared material.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					sharedMaterial = new Material(sharedMaterial);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				ownMaterial = false;
			}
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		/// <summary>
		/// Play and PlayOneShot do nothing in this stub, unlike Unity, where they play the clip.
		/// </summary>
		public void Play() { }

		public void PlayOneShot(AudioClip clip) { }

		/// <summary>Leaves a "One shot audio" object playing the clip at that point.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			// The object stays in this stub, unlike Unity, which removes it once the clip has
			// played.
			var g = new GameObject("One shot audio");
			g.transform.position = position;
			AudioSource source = g.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
		}
	}

	public class ParticleSystem : Component
	{
		internal ParticleCollisionEvent[] events = new ParticleCollisionEvent[0];

		/// <summary>Stand-in hook: the particles hit other at these events; sends OnParticleCollision.</summary>
		public void Collide(GameObject other, ParticleCollisionEvent[] events)
		{
			this.events = events;
			gameObject.SendMessage("OnParticleCollision", other);
			this.events = new ParticleCollisionEvent[0];
		}
	}

	public struct ParticleCollisionEvent
	{
		public Vector3 intersection;
		public Vector3 velocity;
	}

	public static class ParticlePhysicsExtensions
	{
		public static int GetSafeCollisionEventSize(this ParticleSystem ps) { return ps.events.Length; }

		public static int GetCollisionEvents(this ParticleSystem ps, GameObject go, ParticleCollisionEvent[] collisionEvents)
		{
			int count = System.Math.Min(ps.events.Length, collisionEvents.Length);
			System.Array.Copy(ps.events, collisionEvents, count);
			return count;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.AI
{
	/// <summary>Walks straight to the destination at its speed and stops at the stopping distance.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public Vector3 velocity;
		Vector3? target;

		public Vector3 destination
		{
			get { return target ?? transform.position; }
			set { target = value; }
		}

		internal void Move(float deltaTime)
		{
			// Velocity reaches full speed at once and the path is a straight line, unlike Unity's
			// agent, which accelerates and routes round obstacles on the nav mesh.
			velocity = Vector3.zero;
			if (target == null) return;
			Vector3 gap = target.Value - transform.position;
			float remaining = gap.magnitude - stoppingDistance;
			if (remaining <= 0f || speed <= 0f) return;
			Vector3 direction = gap.normalized;
			transform.position += direction * System.Math.Min(speed * deltaTime, remaining);
			velocity = direction * speed;
		}
	}
}
