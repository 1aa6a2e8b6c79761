// Replaces the effect pack's F3DTime script: repeating timers on scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

public class F3DTime : MonoBehaviour
{
	public static F3DTime time;

	class Timer
	{
		public float interval;
		public float elapsed;
		public Action action;
	}

	readonly Dictionary<int, Timer> timers = new Dictionary<int, Timer>();
	int nextId;

	void Awake()
	{
		time = this;
	}

	/// <summary>Calls the action every that many seconds until RemoveTimer; returns its id.</summary>
	public int AddTimer(float seconds, Action action)
	{
		timers[nextId] = new Timer { interval = seconds, action = action };
		return nextId++;
	}

	public void RemoveTimer(int id)
	{
		timers.Remove(id);
	}

	void Update()
	{
		foreach (KeyValuePair<int, Timer> pair in new List<KeyValuePair<int, Timer>>(timers))
		{
			Timer timer = pair.Value;
			timer.elapsed += Time.deltaTime;
			while (timer.elapsed >= timer.interval && timers.ContainsKey(pair.Key))
			{
				timer.elapsed -= timer.interval;
				timer.action();
			}
		}
	}
}
