// Stand-in for the Unity engine: the scene, the frame loop and the host's hooks (not Unity API).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Scene builders that Application.LoadLevel finds by name.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();

		class Scheduled
		{
			public MonoBehaviour target;
			public MethodInfo method;
			public IEnumerator routine;
			public float due;
			public int frame;
		}

		static readonly List<Scheduled> scheduled = new List<Scheduled>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static float fixedTime;
		static int frameCount;

		/// <summary>Runs one frame of that many seconds, in Unity's order.</summary>
		public static void Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject g in objects.ToArray())
			{
				// Awake runs here for scripts on objects made in code or added with AddComponent,
				// so it waits for the next Frame; Unity calls Awake as soon as a script is added
				// to an active object. Instantiate still calls it at once.
				Awake(g);
			}
			foreach (MonoBehaviour b in Live(false).ToArray())
			{
				if (b.started || !Live(b)) continue;
				b.started = true;
				Call(b, "Start", false, null);
			}
			float frameDelta = Time.deltaTime;
			Time.deltaTime = Time.fixedDeltaTime;
			while (fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				fixedTime += Time.fixedDeltaTime;
				SendAll("FixedUpdate", false);
				PhysicsStep();
			}
			Time.deltaTime = frameDelta;
			SendAll("Update", false);
			RunScheduled();
			// Each script whose object has an enabled Animator gets OnAnimatorIK once per frame,
			// with layer index 0. Unity calls it only for layers with IK Pass on, once for each
			// such layer, with that layer's index.
			SendAll("OnAnimatorIK", true);
			SendAll("LateUpdate", false);
			Input.down.Clear();
			Input.up.Clear();
		}

		/// <summary>Runs frames of 0.02 s for that many seconds.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / 0.02f);
			for (int i = 0; i < frames; i++)
			{
				Frame(0.02f);
			}
		}

		/// <summary>Empties the scene, the clock and the input.</summary>
		public static void Clear()
		{
			ClearScene();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.timeScale = 1f;
			fixedTime = 0f;
			Input.held.Clear();
			Input.down.Clear();
			Input.up.Clear();
			Input.axes.Clear();
		}

		internal static void ClearScene()
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (g.transform.parent == null) Object.Destroy(g);
			}
			scheduled.Clear();
			touching.Clear();
		}

		/// <summary>Takes the object out of the scene, to serve as a prefab.</summary>
		public static GameObject Prefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
			{
				Prefab(child.gameObject);
			}
			return prefab;
		}

		internal static void Awake(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
			{
				if (c is MonoBehaviour b && !b.awoken)
				{
					b.awoken = true;
					Call(b, "Awake", false, null);
				}
			}
		}

		static bool Live(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static IEnumerable<MonoBehaviour> Live(bool startedOnly)
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					if (c is MonoBehaviour b && b.enabled && (b.started || !startedOnly)) yield return b;
				}
			}
		}

		internal static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject g in objects)
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components)
				{
					if (c is Collider collider && collider.enabled) yield return collider;
				}
			}
		}

		static void SendAll(string name, bool animatedOnly)
		{
			foreach (MonoBehaviour b in Live(true))
			{
				if (!Live(b)) continue;
				if (animatedOnly && !(b.GetComponent<Animator>() is Animator a && a.enabled)) continue;
				Call(b, name, false, null);
			}
		}

		/// <summary>SendMessage: every enabled script of an active object that has the method gets it.</summary>
		internal static void Send(GameObject g, string name, bool hasArgument, object argument)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
			{
				if (c is MonoBehaviour b && Live(b) && Find(b.GetType(), name) is MethodInfo m)
				{
					try
					{
						Invoke(b, m, hasArgument, argument);
					}
					catch (TargetInvocationException e)
					{
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
				}
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			}
			return methods[(type, name)] = found;
		}

		/// <summary>Passes the argument where the method takes one; messages without one pass 0, as Unity's layer index.</summary>
		static void Invoke(MonoBehaviour b, MethodInfo m, bool hasArgument, object argument)
		{
			m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { hasArgument ? argument : 0 });
		}

		/// <summary>Calls the method if the script has one; what it throws is printed, as Unity's console does.</summary>
		static void Call(MonoBehaviour b, string name, bool hasArgument, object argument)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) return;
			try
			{
				Invoke(b, m, hasArgument, argument);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(b.GetType().Name + "." + name + ": " + e.InnerException);
			}
		}

		internal static void Schedule(MonoBehaviour target, string methodName, IEnumerator routine, float due)
		{
			scheduled.Add(new Scheduled { target = target, method = methodName == null ? null : Find(target.GetType(), methodName), routine = routine, due = due, frame = frameCount });
		}

		/// <summary>Runs the routine to its next yield and schedules the rest.</summary>
		internal static void Step(MonoBehaviour target, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
			Schedule(target, null, routine, Time.time + wait);
		}

		static void RunScheduled()
		{
			foreach (Scheduled s in scheduled.Where(s => s.due <= Time.time && s.frame < frameCount).OrderBy(s => s.due).ToArray())
			{
				scheduled.Remove(s);
				if (s.target.destroyed) continue;
				if (s.routine != null)
				{
					if (s.target.gameObject.activeInHierarchy) Step(s.target, s.routine);
				}
				else if (s.method != null)
				{
					Call(s.target, s.method.Name, false, null);
				}
			}
		}

		/// <summary>New overlaps of a trigger with another collider send OnTriggerEnter to both; agents move.</summary>
		static void PhysicsStep()
		{
			foreach (GameObject g in objects.ToArray())
			{
				if (g.activeInHierarchy && g.GetComponent<NavMeshAgent>() is NavMeshAgent agent && agent.enabled) agent.Move(Time.fixedDeltaTime);
			}
			Collider[] all = Colliders().ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
			{
				for (int j = i + 1; j < all.Length; j++)
				{
					// Trigger pairs need no Rigidbody on either collider, and only enter messages
					// are sent. Unity requires a Rigidbody on one side and also sends
					// OnTriggerStay and OnTriggerExit.
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j]))
					{
						now.Add((all[i], all[j]));
					}
				}
			}
			foreach ((Collider a, Collider b) in now)
			{
				if (touching.Contains((a, b))) continue;
				Trigger(a.gameObject, b);
				Trigger(b.gameObject, a);
			}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Trigger(GameObject g, Collider other)
		{
			if (!g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
			{
				if (c is MonoBehaviour b && Live(b)) Call(b, "OnTriggerEnter", true, other);
			}
		}
	}
}
