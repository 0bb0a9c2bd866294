// Stand-in for the engine's scene objects: GameObject, its components and the scripts' base class.
// Plain data with a parent/child hierarchy: the world position is the parent's plus the local one;
// rotation and scale are not passed on to children. A collider's box is its world position plus or
// minus half its localScale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource>(); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// Active objects only, as in the engine.
		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool awake;
		internal bool started;

		public Renderer renderer {
			get { return gameObject.GetComponent<Renderer>(); }
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles {
			get { return localEulerAngles; }
			set { localEulerAngles = value; }
		}

		public Quaternion rotation {
			get { return new Quaternion { eulerAngles = eulerAngles }; }
		}

		public void Translate(float x, float y, float z)
		{
			localPosition += new Vector3(x, y, z);
		}

		public void Rotate(float x, float y, float z)
		{
			localEulerAngles += new Vector3(x, y, z);
		}

		// Inactive children are found too.
		public Transform FindChild(string name)
		{
			GameObject child = Engine.objects.Find(o => o.transform.parent == this && o.name == name);
			return child == null ? null : child.transform;
		}
	}

	public class Collider : Component
	{
		internal bool Overlaps(Collider other)
		{
			Vector3 distance = transform.position - other.transform.position;
			Vector3 reach = (transform.localScale + other.transform.localScale) * 0.5f;
			return Math.Abs(distance.x) < reach.x && Math.Abs(distance.y) < reach.y && Math.Abs(distance.z) < reach.z;
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Texture
	{
		public string name;

		public Texture(string name)
		{
			this.name = name;
		}
	}

	public class AudioClip
	{
		public string name;
		// A blank placeholder clip lasts one second.
		public float length = 1;

		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	// Nothing is heard: a clip that plays is printed, unless the source is muted.
	public class AudioSource : Component
	{
		public bool mute;
		public AudioClip clip;
		private float end;

		public bool isPlaying {
			get { return Time.time < end; }
		}

		public void Play()
		{
			PlayOneShot(clip, 1);
		}

		public void PlayOneShot(AudioClip clip, float volume)
		{
			end = Time.time + clip.length;
			if (!mute) {
				Engine.Log("sound " + clip.name);
			}
		}

		public void Stop()
		{
			end = 0;
		}
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;

		public float aspect {
			get { return (float)Screen.width / Screen.height; }
		}

		// The first active camera of the scene.
		public static Camera main {
			get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		// One plain mapping: the screen's height spans ten world units on the camera's x/y plane, and
		// the ray runs along +z from there.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = 10f / Screen.height;
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
			return new Ray(transform.position + offset);
		}
	}
}
