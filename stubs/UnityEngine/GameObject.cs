// Stand-in for the Unity engine (UnityEngine): scene objects and the components on them, with the
// members the game's scripts use. ScenePlayer plays them as the Unity player would.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// As in Unity, a destroyed object tests false, like a missing one.
		public static implicit operator bool (Object obj)
		{
			return obj is not null && !obj.destroyed;
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			ScenePlayer.Later (t, () => ScenePlayer.Remove (obj));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke (string methodName, float time)
		{
			ScenePlayer.Later (time, () => {
				if (this) {
					ScenePlayer.Send (this, methodName, null);
				}
			});
		}

		// Runs the named IEnumerator method until its first yield, then a step each frame.
		public void StartCoroutine (string methodName)
		{
			ScenePlayer.Send (this, methodName, null);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// A new object belongs to the scene that is playing, as in Unity.
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			ScenePlayer.objects.Add (this);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().ToArray ();
		}

		public void SendMessage (string methodName, object value)
		{
			foreach (Component component in components.ToArray ()) {
				ScenePlayer.Send (component, methodName, value);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Transform parent;

		// Offsets only: parents here are placed, not rotated or scaled.
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
		}

		// What a player sees of the placement: each part that is not the default.
		public override string ToString ()
		{
			List<string> parts = new List<string> ();
			if (!localPosition.Equals (Vector3.zero)) {
				parts.Add ("at " + localPosition);
			}
			if (!localRotation.Equals (Quaternion.identity)) {
				parts.Add ("rot " + localRotation);
			}
			if (!localScale.Equals (Vector3.one)) {
				parts.Add ("scale " + localScale);
			}
			return string.Join (" ", parts);
		}
	}
}
