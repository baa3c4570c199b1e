// Stand-in for Unity's object model, not the engine: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with only the members the game and its host call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Clones a GameObject with copies of its components' fields; the clone joins the scene.
		/// </summary>
		public static T Instantiate<T> (T original) where T : Object
		{
			GameObject source = original as GameObject;
			GameObject clone = new GameObject (source.name + "(Clone)");
			clone.layer = source.layer;
			clone.SetActive (source.activeSelf);
			clone.components.Clear ();
			foreach (Component c in source.components) {
				clone.components.Add (c.CopyTo (clone));
			}
			return clone as T;
		}

		/// <summary>
		/// Takes effect at the end of the frame, so the object stays readable until then.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Engine.destroyed.Add (obj);
		}

		/// <summary>
		/// The active objects of the scene of that type; prefab assets are not part of it.
		/// </summary>
		public static Object[] FindObjectsOfType (Type type)
		{
			return Engine.scene.Where (g => g.activeSelf)
				.SelectMany (g => new Object[] { g }.Concat (g.components))
				.Where (type.IsInstanceOfType).ToArray ();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();

		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get { return GetComponent<Transform> (); } }

		public GameObject (string name) : this (name, false)
		{
		}

		/// <summary>
		/// An asset (a prefab) lives outside the scene: it is only cloned, never updated or hit.
		/// </summary>
		public GameObject (string name, bool asset)
		{
			this.name = name;
			AddComponent<Transform> ();
			if (!asset) {
				Engine.scene.Add (this);
			}
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component CopyTo (GameObject owner)
		{
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent { get; private set; }

		public void SetParent (Transform p)
		{
			parent = p;
		}
	}
}
