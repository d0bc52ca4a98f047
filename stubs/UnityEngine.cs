// A stand-in for the Unity engine and for the Android activity with its ads, no part of the game:
// only what the scripts call, and the player loop that a host needs to run them. There is no
// renderer, sound device or Android device behind it: sounds, Android calls, scene loads and quit
// are recorded in PlayerLoop.log and written as lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Calls the method, private or not, once that much game time has passed.
		/// </summary>
		public void Invoke(string methodName, float time){
			PlayerLoop.invokes.Add(Tuple.Create(PlayerLoop.time + time, this, methodName));
		}
	}

	public class GameObject : Object {
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject(string name){
			this.name = name;
			activeSelf = true;
			PlayerLoop.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new(){
			T component = new T { gameObject = this };
			components.Add(component);
			PlayerLoop.Send(component, "Awake");
			if(activeSelf) PlayerLoop.Send(component, "OnEnable");
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value){
			bool enabling = value && !activeSelf;
			activeSelf = value;
			if(enabling){
				foreach(Component component in components.ToList()) PlayerLoop.Send(component, "OnEnable");
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public struct Vector3 {
		public float x, y, z;
	}

	public class Camera : Behaviour {
		/// <summary>
		/// The first camera on an active object; a scene holds one.
		/// </summary>
		public static Camera main {
			get { return PlayerLoop.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class Sprite : Object {}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip, float volumeScale){
			PlayerLoop.Write("Sound: " + clip.name + " at volume " + volumeScale.ToString(CultureInfo.InvariantCulture));
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position){
			PlayerLoop.Write("Sound: " + clip.name);
		}
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value){
			integers[name] = value;
		}

		public int GetInteger(string name){
			return integers.GetValueOrDefault(name);
		}
	}

	/// <summary>
	/// An in-memory store.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue){
			return ints.GetValueOrDefault(key, defaultValue);
		}

		public static void SetInt(string key, int value){
			ints[key] = value;
		}

		public static void DeleteAll(){
			ints.Clear();
		}
	}

	public enum KeyCode {
		None = 0,
		Escape = 27
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key){
			return PlayerLoop.pressed == key;
		}
	}

	public static class Debug {
		public static void Log(object message){
			PlayerLoop.Write(string.Empty + message);
		}
	}

	public static class Application {
		public static void LoadLevelAsync(string levelName){
			PlayerLoop.sceneAsked = levelName;
			PlayerLoop.Write("Load scene: " + levelName);
		}

		public static void Quit(){
			PlayerLoop.quit = true;
			PlayerLoop.Write("Quit");
		}
	}

	/// <summary>
	/// The Android activity that hosts the game and its ads: a call is recorded and written, and
	/// does nothing more.
	/// </summary>
	public class AndroidJavaObject : IDisposable {
		public void Call(string methodName){
			PlayerLoop.Write("Android call: " + methodName);
		}

		public void Dispose(){}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		static readonly AndroidJavaObject currentActivity = new AndroidJavaObject();

		public AndroidJavaClass(string className){}

		public T GetStatic<T>(string fieldName){
			return (T)(object)currentActivity;
		}
	}

	public class PropertyAttribute : Attribute {
		public int order { get; set; }
	}

	public class SpaceAttribute : PropertyAttribute {
		public SpaceAttribute(float height){}
	}

	public class HeaderAttribute : PropertyAttribute {
		public HeaderAttribute(string header){}
	}

	/// <summary>
	/// Stand-in only: the engine's player loop, which the host runs a frame at a time, and what the
	/// stand-in records for the host and the tests.
	/// </summary>
	public static class PlayerLoop {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> log = new List<string>();
		public static string sceneAsked;
		public static bool quit;
		internal static float time;
		internal static KeyCode pressed;
		internal static readonly List<Tuple<float, MonoBehaviour, string>> invokes = new List<Tuple<float, MonoBehaviour, string>>();

		/// <summary>
		/// The key is down for the next frame only.
		/// </summary>
		public static void Press(KeyCode key){
			pressed = key;
		}

		/// <summary>
		/// Start once before the first Update of each script on an active object, then Update, then
		/// the Invoke calls that are due.
		/// </summary>
		public static void Frame(float seconds){
			time += seconds;
			Each(Begin);
			Each(b => { Begin(b); Send(b, "Update"); });
			foreach(var due in invokes.Where(i => i.Item1 <= time).ToList()){
				invokes.Remove(due);
				Send(due.Item2, due.Item3);
			}
			pressed = KeyCode.None;
		}

		/// <summary>
		/// Drops the scene's objects and their pending Invoke calls.
		/// </summary>
		public static void Unload(){
			objects.Clear();
			invokes.Clear();
		}

		public static void Reset(){
			Unload();
			log.Clear();
			PlayerPrefs.DeleteAll();
			sceneAsked = null;
			quit = false;
			time = 0;
			pressed = KeyCode.None;
		}

		internal static void Write(string line){
			log.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>
		/// The engine's messages are found by name, private or not.
		/// </summary>
		internal static void Send(Component component, string message){
			MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null) method.Invoke(component, null);
		}

		static void Each(Action<MonoBehaviour> action){
			foreach(MonoBehaviour b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()){
				if(b.gameObject.activeSelf) action(b);
			}
		}

		static void Begin(MonoBehaviour b){
			if(!b.started){
				b.started = true;
				Send(b, "Start");
			}
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}

	public class Text : Behaviour {
		public string text;
	}
}
