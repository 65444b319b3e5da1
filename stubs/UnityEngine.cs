// Stand-in for the Unity engine: only the members the game's scripts, the example and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Clones a GameObject's name and position; the prefabs here carry no other components.
		public static Object Instantiate(Object original)
		{
			GameObject lOriginal = (GameObject)original;
			GameObject lClone = new GameObject(lOriginal.name + "(Clone)");
			lClone.transform.position = lOriginal.transform.position;
			return lClone;
		}

		public static void Destroy(Object obj)
		{
			((GameObject)obj).transform.parent = null;
		}

		// There is one scene here and it is never unloaded.
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component
	{
		// Runs the coroutine through at once.
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
			}
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> m_components = new List<Component>();
		public readonly Transform transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string pName)
		{
			name = pName;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T lComponent = new T();
			lComponent.gameObject = this;
			m_components.Add(lComponent);
			Call(lComponent, "Awake");
			return lComponent;
		}

		// Calls the method on each component that has it, as the engine calls Start and Update.
		public void SendMessage(string methodName)
		{
			foreach (Component lComponent in m_components.ToArray())
			{
				Call(lComponent, methodName);
			}
		}

		static void Call(Component pComponent, string pMethod)
		{
			MethodInfo lMethod = pComponent.GetType().GetMethod(pMethod, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (lMethod != null)
			{
				lMethod.Invoke(pComponent, null);
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform m_parent;
		readonly List<Transform> m_children = new List<Transform>();
		public Vector3 localPosition;

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				if (m_parent != null)
				{
					m_parent.m_children.Remove(this);
				}
				m_parent = value;
				if (m_parent != null)
				{
					m_parent.m_children.Add(this);
				}
			}
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = m_parent == null ? value : value - m_parent.position; }
		}

		public IEnumerator GetEnumerator()
		{
			return m_children.GetEnumerator();
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class Random
	{
		static readonly System.Random s_random = new System.Random();

		public static int Range(int min, int max)
		{
			return s_random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// The screen of a device with no renderer: its pixels stay blank.
	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	// Only ever a region of the blank screen, so nothing reads it.
	public struct Rect
	{
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public class Texture2D : Object
	{
		readonly byte[] m_pixels;

		public Texture2D(int width, int height)
		{
			m_pixels = new byte[width * height * 4];
		}

		// The screen is blank, so every pixel read from it is black.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			Array.Clear(m_pixels, 0, m_pixels.Length);
		}

		// There is no image encoder here: gives the pixel bytes as they are.
		public byte[] EncodeToPNG()
		{
			return (byte[])m_pixels.Clone();
		}
	}

	public class WWWForm
	{
		public readonly Dictionary<string, byte[]> binaryData = new Dictionary<string, byte[]>();

		public void AddBinaryData(string fieldName, byte[] contents, string fileName)
		{
			binaryData[fieldName] = contents;
		}
	}

	public class WaitForEndOfFrame
	{
	}
}

namespace UnityEngine.UI
{
}
