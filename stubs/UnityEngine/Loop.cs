// The stand-in's own loop, not Unity's: runs the scene frame by frame at a fixed step, in Unity's order
// (Awake, Start, FixedUpdate, Update, then invokes and coroutines). The example and the tests call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class SceneRunner
	{
		public const float step = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> prefabs = new List<GameObject>();
		static readonly List<Pending> pending = new List<Pending>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;

		// An invoke (method), a coroutine (routine) or a delayed Destroy (target), due at a time and frame.
		class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public GameObject target;
			public float due, rate;
			public int frame;
		}

		/// <summary>Keeps g out of the scene, only to be cloned, as a prefab asset.</summary>
		public static GameObject Prefab(GameObject g)
		{
			objects.Remove(g);
			prefabs.Add(g);
			return g;
		}

		/// <summary>Clears the scene and the stand-in's state, so a new scene starts clean.</summary>
		public static void Clear()
		{
			objects.Clear();
			prefabs.Clear();
			pending.Clear();
			PlayerPrefs.ints.Clear();
			frame = 0;
			Time.time = 0;
			Time.timeScale = 1;
		}

		/// <summary>Runs frames until seconds of game time have passed or until() holds after a frame.</summary>
		public static void Run(float seconds, Func<bool> until = null)
		{
			float end = Time.time + seconds;
			while (Time.time < end)
			{
				Frame();
				if (until != null && until()) return;
			}
		}

		public static void Frame()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject g in objects)
			{
				if (!g.activeSelf) continue;
				foreach (Component c in g.components)
				{
					if (c is MonoBehaviour b) live.Add(b);
				}
			}
			foreach (MonoBehaviour b in live) if (b.state == 0) Awake(b);
			foreach (MonoBehaviour b in live)
			{
				if (b.state == 1)
				{
					b.state = 2;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in live) if (b.state == 2) Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in live) if (b.state == 2) Call(b, "Update");
			foreach (Pending p in pending.ToArray())
			{
				if (!pending.Contains(p) || Time.time < p.due || frame < p.frame) continue;
				if (p.target != null) Kill(p.target);
				else if (p.routine != null) Resume(p);
				else
				{
					if (p.rate < 0) pending.Remove(p);
					else p.due += p.rate;
					Call(p.owner, p.method);
				}
			}
			frame++;
			Time.time += step;
		}

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject g = new GameObject(original.name + "(Clone)");
			g.transform.position = position;
			g.transform.rotation = rotation;
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				g.components.Add(c.CopyTo(g));
			}
			foreach (Component c in g.components.ToArray())
			{
				if (c is MonoBehaviour b) Awake(b);
			}
			return g;
		}

		internal static void Destroy(GameObject g, float delay)
		{
			if (delay <= 0) Kill(g);
			else pending.Add(new Pending { target = g, due = Time.time + delay });
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Pending p = new Pending { owner = owner, routine = routine };
			pending.Add(p);
			Resume(p);
		}

		internal static void Invoke(MonoBehaviour owner, string method, float time, float rate)
		{
			pending.Add(new Pending { owner = owner, method = method, due = Time.time + time, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			pending.RemoveAll(p => p.owner == owner && p.method == method);
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			pending.RemoveAll(p => p.target == g || (p.owner != null && p.owner.gameObject == g));
		}

		// Runs a coroutine to its next yield: WaitForSeconds resumes it after that time, anything else
		// on the next frame.
		static void Resume(Pending p)
		{
			if (!p.routine.MoveNext())
			{
				pending.Remove(p);
				return;
			}
			WaitForSeconds wait = p.routine.Current as WaitForSeconds;
			p.due = wait != null ? Time.time + wait.seconds : 0;
			p.frame = wait != null ? 0 : frame + 1;
		}

		static void Awake(MonoBehaviour b)
		{
			b.state = 1;
			Call(b, "Awake");
		}

		// Calls a method by name, private ones included, as Unity does.
		static void Call(MonoBehaviour b, string method)
		{
			if (b.gameObject.destroyed || !b.gameObject.activeSelf) return;
			(Type, string) key = (b.GetType(), method);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			}
			m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
