// Stand-in for the Unity engine (UnityEngine): time, device, quality and logging, plus the mesh,
// camera and audio components. Device values start as this machine's; the host may set them.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; } = 1f / 60f;
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		// A headless machine has no display, so a desktop's until the host sets one.
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class SystemInfo
	{
		public static int processorCount = Environment.ProcessorCount;
		public static int systemMemorySize = (int)(GC.GetGCMemoryInfo ().TotalAvailableMemoryBytes >> 20);
	}

	public static class Application
	{
		public static int targetFrameRate;
		static string dataPath = Path.GetFullPath ("SaveData");
		static string created;

		// Created at the first use of each path, not on every read: PlayerPrefs reads it on each
		// get and set.
		public static string persistentDataPath {
			get {
				if (created != dataPath) {
					Directory.CreateDirectory (dataPath);
					created = dataPath;
				}
				return dataPath;
			}
			set { dataPath = Path.GetFullPath (value); }
		}
	}

	public static class QualitySettings
	{
		public static string[] names = new string[0];
		static int level;

		public static void SetQualityLevel (int index)
		{
			level = index;
		}

		public static int GetQualityLevel ()
		{
			return level;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	public class WaitForEndOfFrame
	{
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
	}

	public class Mesh : Object
	{
		Vector3[] meshVertices = new Vector3[0];
		Color[] meshColors = new Color[0];

		// Copies on get and set, as Unity does, so changing a returned array changes nothing.
		public Vector3[] vertices {
			get { return (Vector3[])meshVertices.Clone (); }
			set { meshVertices = (Vector3[])value.Clone (); }
		}

		public Color[] colors {
			get { return (Color[])meshColors.Clone (); }
			set { meshColors = (Color[])value.Clone (); }
		}

		public override string ToString ()
		{
			return "colors " + string.Join (" ", meshColors);
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;

		public override string ToString ()
		{
			return mesh.ToString ();
		}
	}

	public class AudioClip : Object
	{
	}

	// There is no sound device here: a clip played is not heard, and only mute shows.
	public class AudioSource : Behaviour
	{
		public bool mute;
		public float pitch = 1f;

		public void PlayOneShot (AudioClip clip)
		{
		}

		public override string ToString ()
		{
			return mute ? "muted" : "sound on";
		}
	}

	public class BoxCollider : Component
	{
	}
}
