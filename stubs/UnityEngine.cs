// Stand-in of the Unity engine, which no registry serves: only the members the game's scripts call,
// and Engine, the host's side (what each build index holds, the frame loop, a key press). Nothing
// is drawn or heard; what the engine would do outside is printed as a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal double destroyAt = double.MaxValue;

		/// <summary>
		/// Removes obj once t seconds of game time have passed; of several calls the earliest wins.
		/// </summary>
		public static void Destroy(Object obj, float t){
			obj.destroyAt = Math.Min(obj.destroyAt, Engine.time + t);
		}

		/// <summary>
		/// The components of that type on the active objects of the loaded scene.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type){
			return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
		}

		/// <summary>
		/// The first component of that type on the active objects of the loaded scene, or null.
		/// </summary>
		public static T FindObjectOfType<T>() where T : Object {
			return (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name){
			this.name = name;
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value){
			activeSelf = value;
		}

		public Component AddComponent(Type type){
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>(){
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject FindWithTag(string tag){
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>(){
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print(object message){
			Console.WriteLine(message);
		}

		/// <summary>
		/// Runs the named method to its first yield now; Engine.Frame resumes it when its wait is over.
		/// </summary>
		public void StartCoroutine(string methodName){
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Engine.Resume((IEnumerator)method.Invoke(this, null));
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a){
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
	}

	public class AudioSource : Component {
		public void Play(){
			Console.WriteLine("AudioSource.Play: " + gameObject.name);
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown(KeyCode key){
			return Engine.pressed == key;
		}
	}

	public static class PlayerPrefs {
		public static int GetInt(string key, int defaultValue = 0){
			int value;
			return Engine.prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value){
			Engine.prefs[key] = value;
		}

		public static void DeleteAll(){
			Engine.prefs.Clear();
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static event Action quitting;

		public static void LoadLevel(int index){
			if(!Engine.BuildSettings.ContainsKey(index)){
				Console.WriteLine("Application.LoadLevel: no scene at build index " + index);
				return;
			}
			Engine.levelToLoad = index;
		}

		public static void Quit(){
			Console.WriteLine("Application.Quit");
			if(quitting != null) quitting();
		}

		public static void OpenURL(string url){
			Console.WriteLine("Application.OpenURL: " + url);
		}
	}

	/// <summary>
	/// The host's side: what each build index holds, the loaded scene's objects, the saved prefs
	/// (kept in memory for the life of the process) and the frame loop of Unity's player.
	/// </summary>
	public static class Engine {
		public static readonly Dictionary<int, Action> BuildSettings = new Dictionary<int, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int>();
		internal static double time;
		internal static int levelToLoad = -1;
		internal static KeyCode? pressed;
		static readonly List<KeyValuePair<double, IEnumerator>> waiting = new List<KeyValuePair<double, IEnumerator>>();

		/// <summary>
		/// Drops the loaded scene's objects and waiting coroutines and builds what index holds.
		/// </summary>
		public static void Load(int index){
			objects.Clear();
			waiting.Clear();
			levelToLoad = -1;
			Application.loadedLevel = index;
			BuildSettings[index]();
		}

		/// <summary>
		/// One frame of step seconds, scaled by Time.timeScale, with key down during it. Returns
		/// whether a scene was loaded at its end.
		/// </summary>
		public static bool Frame(float step, KeyCode? key){
			pressed = key;
			time += step * Time.timeScale;
			foreach(MonoBehaviour script in Object.FindObjectsOfType(typeof(MonoBehaviour))){
				if(!script.started){
					script.started = true;
					Call(script, "Start");
				}
			}
			foreach(MonoBehaviour script in Object.FindObjectsOfType(typeof(MonoBehaviour))) Call(script, "Update");
			foreach(var routine in waiting.ToList()){
				if(routine.Key <= time){
					waiting.Remove(routine);
					Resume(routine.Value);
				}
			}
			objects.RemoveAll(o => o.destroyAt <= time);
			pressed = null;
			if(levelToLoad < 0) return false;
			Load(levelToLoad);
			return true;
		}

		internal static void Resume(IEnumerator routine){
			if(routine.MoveNext()) waiting.Add(new KeyValuePair<double, IEnumerator>(time + ((WaitForSeconds)routine.Current).seconds, routine));
		}

		static void Call(MonoBehaviour script, string name){
			MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if(method != null) method.Invoke(script, null);
		}
	}
}

namespace UnityEngine.UI {

	public class Image : UnityEngine.Component {
		public UnityEngine.Color color;
		public bool enabled = true;
	}
}

namespace UnityEngine.SceneManagement {

	/// <summary>
	/// Only its namespace is named by the scripts.
	/// </summary>
	public static class SceneManager {
	}
}
