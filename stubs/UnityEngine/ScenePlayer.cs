// Not Unity's API: the host-facing player that stands in for the Unity player. The host (the
// example, the tests) builds a scene of GameObjects and plays it here in frames of a fixed
// Time.deltaTime: Awake on each component of an active object in the order the host added it,
// Start before a component's first Update, Update on active objects' enabled behaviours, then a
// step of each coroutine (every yield resumes the next frame), then due Invokes and Destroys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class ScenePlayer
	{
		public static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Tuple<float, Action>> timers = new List<Tuple<float, Action>> ();
		static readonly List<IEnumerator> coroutines = new List<IEnumerator> ();
		static readonly HashSet<Component> awoken = new HashSet<Component> ();
		static readonly HashSet<Component> started = new HashSet<Component> ();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo> ();

		static Component[] Components ()
		{
			return objects.ToArray ().Where (o => o.activeInHierarchy).SelectMany (o => o.components.ToArray ()).ToArray ();
		}

		static bool Runs (Component c)
		{
			return c && c.gameObject.activeInHierarchy && !(c is Behaviour b && !b.enabled);
		}

		public static void Frame ()
		{
			foreach (Component c in Components ()) {
				if (awoken.Add (c)) {
					Send (c, "Awake", null);
				}
			}
			foreach (Component c in Components ()) {
				if (Runs (c) && started.Add (c)) {
					Send (c, "Start", null);
				}
			}
			foreach (Component c in Components ()) {
				if (Runs (c)) {
					Send (c, "Update", null);
				}
			}
			foreach (IEnumerator routine in coroutines.ToArray ()) {
				if (!Step (routine)) {
					coroutines.Remove (routine);
				}
			}
			Time.time += Time.deltaTime;
			foreach (Tuple<float, Action> timer in timers.OrderBy (t => t.Item1).ToArray ()) {
				if (timer.Item1 <= Time.time + 0.0001f) {
					timers.Remove (timer);
					timer.Item2 ();
				}
			}
		}

		public static void Play (float seconds)
		{
			for (int i = (int)Math.Round (seconds / Time.deltaTime); i > 0; i--) {
				Frame ();
			}
		}

		public static void Pause (bool paused)
		{
			foreach (Component c in Components ()) {
				Send (c, "OnApplicationPause", paused);
			}
		}

		// As on a phone, the app goes to the background before it ends, then PlayerPrefs are written.
		public static void Quit ()
		{
			Pause (true);
			PlayerPrefs.Save ();
		}

		// Ends the run as the app's process would end: the scene, its timers and what PlayerPrefs
		// did not save are gone, and the clock starts again.
		public static void Unload ()
		{
			foreach (GameObject o in objects.ToArray ()) {
				Remove (o);
			}
			timers.Clear ();
			coroutines.Clear ();
			awoken.Clear ();
			started.Clear ();
			Time.time = 0;
			PlayerPrefs.Forget ();
		}

		internal static void Later (float delay, Action action)
		{
			timers.Add (Tuple.Create (Time.time + delay, action));
		}

		internal static void Remove (Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject o) {
				objects.Remove (o);
				o.components.ForEach (c => c.destroyed = true);
			}
			else if (obj is Component c) {
				c.gameObject.components.Remove (c);
			}
		}

		// Calls the named method if the component has one, as SendMessage does; an IEnumerator it
		// returns runs as a coroutine. An exception is logged, as Unity logs it, and play goes on.
		public static void Send (Component c, string methodName, object value)
		{
			Tuple<Type, string> key = Tuple.Create (c.GetType (), methodName);
			MethodInfo method;
			if (!methods.TryGetValue (key, out method)) {
				method = methods [key] = key.Item1.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if (method == null) {
				return;
			}
			try {
				if (method.Invoke (c, method.GetParameters ().Length == 0 ? null : new[] { value }) is IEnumerator routine && Step (routine)) {
					coroutines.Add (routine);
				}
			}
			catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
		}

		static bool Step (IEnumerator routine)
		{
			try {
				return routine.MoveNext ();
			}
			catch (Exception e) {
				Debug.Log (e);
				return false;
			}
		}
	}
}
