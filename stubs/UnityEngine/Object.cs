// A plain stand-in for the Unity engine's objects and components, not a rebuild of it: only what the
// game scripts, the example and the tests call. SceneRunner (Loop.cs) runs them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be cloned in this stub, and a component throws; Unity instead
			// clones the component's object and returns the copy's component.
			Transform from = (original as GameObject).transform;
			return Instantiate(original, from.position, from.rotation);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)(object)SceneRunner.Clone(original as GameObject, position, rotation);
		}

		public static void Destroy(Object obj, float t = 0)
		{
			SceneRunner.Destroy(obj as GameObject, t);
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject g in SceneRunner.objects)
			{
				T c = g.GetComponent<T>();
				// This stub returns only each object's first matching component, while Unity
				// returns every one.
				if (c != null && g.activeSelf) found.Add(c);
			}
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			SceneRunner.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake waits for the next frame in this stub, while Unity calls it inside
			// AddComponent.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T t) return t;
			}
			return null;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name => gameObject.name;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public class MonoBehaviour : Component
	{
		// 0 until Awake, 1 until Start, then 2.
		internal int state;

		public void StartCoroutine(System.Collections.IEnumerator routine)
		{
			SceneRunner.StartCoroutine(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			SceneRunner.Invoke(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			SceneRunner.Invoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			SceneRunner.CancelInvoke(this, methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class ScriptableObject : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		// No sound device here: the clip set is what plays.
		public void Play() { }
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public float fillAmount;
	}

	public class Text : Component
	{
		public string text;
	}
}
