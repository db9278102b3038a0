// Does Unity's part for the game's scripts on the engine stand-in: the build settings and scenes,
// the inspector's wiring, the frames, and a player's clicks and keys typed one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program {

	const float Step = 0.02f;
	static bool quit = false;

	public static void Main(){
		Application.quitting += () => quit = true;
		Start();
		string line;
		while(!quit && (line = Console.ReadLine()) != null) Run(line);
	}

	/// <summary>
	/// Build index 0 is the menu, 1 to 6 a level each. Loads the menu and runs its first frame.
	/// </summary>
	public static void Start(){
		Engine.BuildSettings[0] = () => Scene("ClickSound", new[]{ typeof(AudioSource), typeof(ButtonClickSound) }, typeof(MainMenuScript), typeof(playmore));
		for(int i = 1; i <= 6; i++) Engine.BuildSettings[i] = () => Scene("Player", new[]{ typeof(HealthController) }, typeof(LockingLevel), typeof(HandlerScript));
		Engine.Load(0);
		Frame(null);
	}

	/// <summary>
	/// One object with the tag and its components, and one holding the scene's scripts with their fields
	/// filled as the inspector would: a GameObject gets an object named after the field (one for
	/// names that differ only in case), an array five, an Image an object holding one.
	/// </summary>
	static void Scene(string tag, Type[] tagged, params Type[] scripts){
		GameObject taggedObject = new GameObject(tag);
		taggedObject.tag = tag;
		foreach(Type type in tagged) taggedObject.AddComponent(type);
		GameObject holder = new GameObject(scripts[0].Name);
		Dictionary<string, GameObject> placed = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		Func<string, GameObject> place = name => placed.TryGetValue(name, out GameObject o) ? o : placed[name] = new GameObject(name);
		foreach(Type type in scripts){
			Component script = holder.AddComponent(type);
			foreach(FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance)){
				if(field.FieldType == typeof(GameObject)){
					field.SetValue(script, place(field.Name));
				}
				else if(field.FieldType == typeof(GameObject[])){
					field.SetValue(script, Enumerable.Range(0, 5).Select(i => place(field.Name + "[" + i + "]")).ToArray());
				}
				else if(field.FieldType == typeof(Image)){
					GameObject o = place(field.Name);
					field.SetValue(script, o.GetComponent<Image>() ?? o.AddComponent(typeof(Image)));
				}
			}
		}
	}

	/// <summary>
	/// Runs one frame; when it loaded a scene, that scene's first frame runs too.
	/// </summary>
	static void Frame(KeyCode? key){
		if(Engine.Frame(Step, key)) Engine.Frame(Step, null);
	}

	public static void Run(string line){
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0) return;
		string arg = words.Length > 1 ? words[1] : "";
		if(words[0] == "click") Click(arg);
		else if(words[0] == "key" && Enum.TryParse(arg, true, out KeyCode key)) Frame(key);
		else if(words[0] == "wait" && double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds)){
			for(int i = (int)Math.Round(seconds / Step); i > 0; i--) Frame(null);
		}
		else if(words[0] == "set" && words.Length > 2) Set(arg, words[2]);
		else if(words[0] == "spawn" && typeof(MonoBehaviour).IsAssignableFrom(Script(arg))) new GameObject(arg).AddComponent(Script(arg));
		else if(words[0] == "show") Show();
		else Console.WriteLine("no such command: " + line);
	}

	static Type Script(string name){
		return typeof(MainMenuScript).Assembly.GetType(name);
	}

	/// <summary>
	/// Calls the public parameterless method on the loaded scene's script that has it, as a
	/// button's OnClick would, then runs a frame.
	/// </summary>
	static void Click(string name){
		foreach(Object script in Object.FindObjectsOfType(typeof(MonoBehaviour))){
			MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if(method == null) continue;
			method.Invoke(script, null);
			Frame(null);
			return;
		}
		Console.WriteLine("no button in this scene calls " + name);
	}

	/// <summary>
	/// Sets Type.field, static or on the loaded scene's script of that type.
	/// </summary>
	static void Set(string target, string value){
		int dot = target.LastIndexOf('.');
		Type type = dot < 0 ? null : Script(target.Substring(0, dot));
		FieldInfo field = type == null ? null : type.GetField(target.Substring(dot + 1));
		object script = field == null || field.IsStatic ? null : Object.FindObjectsOfType(type).FirstOrDefault();
		if(field == null || !field.IsStatic && script == null){
			Console.WriteLine("no such field in this scene: " + target);
			return;
		}
		field.SetValue(script, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
	}

	static void Show(){
		Console.WriteLine("build index " + Application.loadedLevel + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		Console.WriteLine("active: " + string.Join(", ", Engine.objects.Where(o => o.activeSelf).Select(o => o.name)));
		Console.WriteLine("saved: " + string.Join(", ", Engine.prefs.Select(p => p.Key + "=" + p.Value)));
	}
}
