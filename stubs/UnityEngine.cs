// A plain stand-in for the Unity engine, the host of these scripts: only what they call, behaving as
// they expect of Unity. It draws nothing and plays no sound; Engine.RunFrames is the host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		public static void DestroyImmediate (Object o)
		{
			o.destroyed = true;
			if (o is GameObject go) foreach (Component c in go.components) c.destroyed = true;
		}

		/// <summary>
		/// Does nothing in this stub, unlike Unity, where it keeps the object when a new scene
		/// loads; here LoadLevel loads no scene.
		/// </summary>
		public static void DontDestroyOnLoad (Object o) { }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) { this.name = name; }

		public bool activeSelf { get { return active; } }

		/// <summary>
		/// Only sets the flag in this stub; Unity also disables the object's components and calls
		/// their OnDisable.
		/// </summary>
		public void SetActive (bool value) { active = value; }

		// Awake runs at once, Start before the next frame.
		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this, name = name };
			components.Add (c);
			Engine.Call (c, "Awake");
			Engine.starts.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : class { return components.Where (c => !c.destroyed).OfType<T> ().FirstOrDefault (); }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component
	{
		// Runs to the first yield at once.
		public void StartCoroutine (IEnumerator routine) { Engine.Step (new Engine.Routine { owner = this, body = routine }, 0); }

		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, -1); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Timer { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll (t => t.owner == this && t.method == methodName); }

		public static void print (object message) { Debug.Log (message); }
	}

	// The host's part: the frame loop that Unity runs.
	public static class Engine
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; }
		internal class Timer { public MonoBehaviour owner; public string method; public float due, repeat; }

		internal static List<Component> starts = new List<Component> ();
		internal static List<Timer> invokes = new List<Timer> ();
		static List<Routine> routines = new List<Routine> ();

		// Runs frames of the given length until nothing waits (no Start, coroutine or invoke) or count frames have run.
		public static void RunFrames (float length, int count)
		{
			for (int n = 0; n < count && starts.Count + routines.Count + invokes.Count > 0; n++) {
				Routine[] waiting = routines.ToArray ();
				Component[] due = starts.ToArray ();
				starts.Clear ();
				foreach (Component c in due) Call (c, "Start");
				Time.time += length * Time.timeScale;
				invokes.RemoveAll (t => t.owner.destroyed);
				foreach (Timer t in invokes.ToArray ()) {
					if (t.due > Time.time || !invokes.Contains (t)) continue;
					if (t.repeat < 0) invokes.Remove (t); else t.due += t.repeat;
					Call (t.owner, t.method);
				}
				foreach (Routine r in waiting) {
					routines.Remove (r);
					Step (r, length);
				}
			}
		}

		internal static void Step (Routine r, float length)
		{
			if (r.owner.destroyed) return;
			WWW www = r.body.Current as WWW;
			// A pending download blocks this frame for up to its length, unlike Unity, which never
			// blocks and resumes the coroutine in a later frame once the download is done.
			if (Time.time < r.until || www != null && !www.Wait (length)) {
				routines.Add (r);
				return;
			}
			try {
				if (!r.body.MoveNext ()) return;
			} catch (Exception e) {
				Debug.Log (e);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
			routines.Add (r);
		}

		// Calls a script's method by name, private ones too; what it throws is printed and stops only that call.
		internal static void Call (Component c, string method)
		{
			if (c.destroyed) return;
			for (Type t = c.GetType (); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m == null) continue;
				try {
					m.Invoke (c, null);
				} catch (TargetInvocationException e) {
					Debug.Log (e.InnerException);
				}
				return;
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key) { return prefs.TryGetValue (key, out object v) && v is int i ? i : 0; }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string defaultValue) { return prefs.TryGetValue (key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString (string key, string value) { prefs [key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void OpenURL (string url) { Debug.Log ("Application.OpenURL " + url); }

		/// <summary>
		/// Only records and prints the name in this stub, unlike Unity, which replaces the scene
		/// and destroys its objects.
		/// </summary>
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Debug.Log ("Application.LoadLevel " + name);
		}
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	public static class SystemInfo
	{
		// This device's own id, made for the run as the prefs are.
		public static string deviceUniqueIdentifier { get; } = Guid.NewGuid ().ToString ("N");
		/// <summary>
		/// Gives the processor architecture in this stub, unlike Unity, which gives the device's
		/// model name.
		/// </summary>
		public static string deviceModel { get { return RuntimeInformation.OSArchitecture.ToString (); } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();

		public void AddField (string fieldName, string value) { fields.Add (new KeyValuePair<string, string> (fieldName, value)); }
		public void AddField (string fieldName, int i) { AddField (fieldName, i.ToString ()); }
	}

	// A real HTTP GET, or a POST of the form, through HttpClient's proxy setting.
	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		Task task;
		public string text, error;

		public WWW (string url) : this (url, null) { }

		public WWW (string url, WWWForm form) { task = Fetch (url, form); }

		async Task Fetch (string url, WWWForm form)
		{
			try {
				HttpResponseMessage response = form == null ? await client.GetAsync (url) : await client.PostAsync (url, new FormUrlEncodedContent (form.fields));
				text = await response.Content.ReadAsStringAsync ();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.Message;
			}
		}

		internal bool Wait (float seconds) { return task.Wait (TimeSpan.FromSeconds (seconds)); }

		/// <summary>
		/// Gives a new empty texture on each read in this stub, unlike Unity, which decodes the
		/// downloaded image.
		/// </summary>
		public Texture2D texture { get { return new Texture2D (); } }
	}

	// The renderer's and the sound device's types, as plain stand-ins.
	public class Texture2D : Object { public int width, height; }

	public struct Rect { public Rect (float x, float y, float width, float height) { } }

	public struct Vector2 { public Vector2 (float x, float y) { } }

	public class Sprite : Object
	{
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite (); }
	}

	public class SpriteRenderer : Component { public Sprite sprite; }

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip) { Debug.Log ("AudioSource.PlayOneShot " + clip.name); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
}
