// Stand-in for the Unity engine: PlayerPrefs, Resources, Application, input, camera and logging.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer,
		WindowsEditor
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string> ();
		static string file;

		public static void UseFile (string path)
		{
			file = path;
			values.Clear ();
			if (File.Exists (path))
				foreach (string line in File.ReadAllLines (path)) {
					int i = line.IndexOf ('=');
					if (i > 0)
						values [line.Substring (0, i)] = line.Substring (i + 1);
				}
		}

		public static int GetInt (string key)
		{
			int value;
			int.TryParse (GetString (key), out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			SetString (key, value.ToString ());
		}

		public static string GetString (string key)
		{
			string value;
			return values.TryGetValue (key, out value) ? value : "";
		}

		public static void SetString (string key, string value)
		{
			values [key] = value;
			// Each set rewrites the whole file at once in this stub; Unity keeps changes in memory
			// until PlayerPrefs.Save or quit.
			if (file != null)
				File.WriteAllLines (file, values.Select (v => v.Key + "=" + v.Value));
		}

		public static void DeleteAll ()
		{
			values.Clear ();
			file = null;
		}
	}

	public class Sprite : Object
	{
	}

	public static class Resources
	{
		public static T Load<T> (string path) where T : Object
		{
			// Any path gives a new blank Sprite named after it here; Unity gives null where no
			// asset is found.
			return (T)(Object)new Sprite { name = path };
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel;

		public static void LoadLevel (int index)
		{
			Engine.pendingLoad = index;
		}

		public static void LoadLevel (string name)
		{
			LoadLevel (System.Array.IndexOf (Engine.SceneNames, name));
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			LoadLevel (name);
			Engine.loading = new AsyncOperation ();
			return Engine.loading;
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("Open URL: " + url);
		}
	}

	public class Camera
	{
		public static Camera main = new Camera ();

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return new Vector3 (position.x, position.y, 0);
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.Out.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Engine.Out.WriteLine ("Error: " + message);
		}
	}
}
