// A plain stand-in for the Unity engine (not the engine itself): objects, their components and
// the hierarchy, with only the members that the game's scripts and the start call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		/// <summary>The objects of the scene that is open, in scene order.</summary>
		public static List<GameObject> scene = new List<GameObject>();

		public string name;
		public bool active = true;
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name, Transform parent = null)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			transform.parent = parent;
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		string path => transform.parent == null ? name : transform.parent.gameObject.path + "/" + name;

		/// <summary>The active object whose hierarchy path ends with the given name or "parent/child" path.</summary>
		public static GameObject Find(string name) => scene.Find(g => g.active && ("/" + g.path).EndsWith("/" + name));

		/// <summary>Calls the named method, public or not, on every script of this object.</summary>
		public void SendMessage(string methodName)
		{
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)?.Invoke(script, null);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public string name => gameObject.name;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		Vector3 force;

		public void AddForce(Vector3 force) => this.force = this.force + force;

		/// <summary>One physics step: the forces added meanwhile act on the velocity, then the body moves. Mass 1, no gravity.</summary>
		internal void Step(float step)
		{
			if (!isKinematic)
			{
				velocity = velocity + force * step;
				transform.position = transform.position + velocity * step;
			}
			force = new Vector3();
		}
	}

	/// <summary>A box collider around its object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>The distance along the ray at which it enters the box, or -1 when it misses.</summary>
		internal float Enter(Vector3 origin, Vector3 direction)
		{
			float near = 0, far = float.MaxValue;
			for (int axis = 0; axis < 3; axis++)
			{
				float min = transform.position[axis] - size[axis] / 2, max = transform.position[axis] + size[axis] / 2;
				if (direction[axis] == 0)
				{
					if (origin[axis] < min || origin[axis] > max) return -1;
					continue;
				}
				float t1 = (min - origin[axis]) / direction[axis], t2 = (max - origin[axis]) / direction[axis];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
				if (near > far) return -1;
			}
			return near;
		}
	}

	/// <summary>Looks along +z from its object's position, with a vertical field of view.</summary>
	public class Camera : Component
	{
		public float fieldOfView = 60;
		public int pixelWidth = 800, pixelHeight = 600;

		public static Camera main => GameObject.scene.Where(g => g.active).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 pixel)
		{
			float scale = (float)System.Math.Tan(fieldOfView * System.Math.PI / 360) / (pixelHeight / 2f);
			var direction = new Vector3((pixel.x - pixelWidth / 2f) * scale, (pixel.y - pixelHeight / 2f) * scale, 1);
			return new Ray { origin = transform.position, direction = direction * (1 / direction.magnitude) };
		}
	}

	public class Animation : Component
	{
		/// <summary>Each clip's length in seconds.</summary>
		public Dictionary<string, float> lengths = new Dictionary<string, float>();
		string playing;
		float started;

		public void Play(string clip)
		{
			playing = clip;
			started = Time.time;
		}

		public bool IsPlaying(string clip) => clip == playing && Time.time < started + lengths[clip];
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;

		public void PlayOneShot(AudioClip clip) => System.Console.WriteLine("sound: " + clip.name);

		public void Play()
		{
			isPlaying = true;
			System.Console.WriteLine("music started: " + clip.name);
		}

		public void Stop()
		{
			if (isPlaying) System.Console.WriteLine("music stopped: " + clip.name);
			isPlaying = false;
		}
	}

	/// <summary>A flat picture in a rectangle of screen pixels.</summary>
	public class GUITexture : Component
	{
		public Texture2D texture;
		public Rect pixelInset;

		public bool HitTest(Vector2 screenPosition) => pixelInset.Contains(screenPosition);
	}
}
