// Stand-in for the Unity player and the game's scene (not Unity's code): builds the scene's objects in code,
// fills the scripts' public fields as the inspector would, and runs Unity's frame loop on typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program {
	private static List<GameObject> scene;
	private static HashSet<MonoBehaviour> started;
	private static Dictionary<string, Material> materials;
	private static List<Action> contacts = new List<Action>();
	private static float time;
	private static float fixedTime;

	public static void Main() {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Build();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			KeyCode key;
			if (words.Length == 0) {
				continue;
			}
			else if (words[0] == "look") {
				Look();
			}
			else if (words[0] == "wait") {
				for (float end = time + float.Parse(words[1]); time < end; ) {
					Frame();
				}
			}
			else if (words[0] == "axis") {
				Input.axes[string.Join(" ", words, 1, words.Length - 2)] = float.Parse(words[words.Length - 1]);
				Frame();
			}
			else if (words.Length == 3 && (words[0] == "enter" || words[0] == "exit" || words[0] == "hit")) {
				Touch(words[0] == "enter" ? "OnTriggerEnter" : words[0] == "exit" ? "OnTriggerExit" : "OnCollisionEnter", Find(words[1]), Find(words[2]));
				Frame();
			}
			else if (Enum.TryParse(words[0], out key)) {
				Input.keysDown.Add(key);
				Frame();
			}
			else {
				Console.WriteLine("Unknown command: " + line);
			}
		}
	}

	// One frame: Start once before an object's first update, FixedUpdate at 0.02 s steps, then the
	// frame's contacts, then Update; only on active objects.
	private static void Frame() {
		// Each frame advances a fixed 1/targetFrameRate, e.g. 1/60 s; Unity advances by real
		// elapsed time.
		float deltaTime = 1f / Application.targetFrameRate;
		time += deltaTime;
		Time.time = time;
		Time.deltaTime = deltaTime;
		foreach (MonoBehaviour script in Active<MonoBehaviour>().Where(started.Add)) {
			Call(script, "Start");
		}
		for (; fixedTime + Time.fixedDeltaTime <= time; fixedTime += Time.fixedDeltaTime) {
			Time.time = fixedTime + Time.fixedDeltaTime;
			Time.deltaTime = Time.fixedDeltaTime;
			foreach (MonoBehaviour script in Active<MonoBehaviour>()) {
				Call(script, "FixedUpdate");
			}
			// Bodies only drift by their velocity: no gravity or collisions act, unlike in Unity.
			foreach (Rigidbody body in Active<Rigidbody>().Where(body => !body.isKinematic)) {
				body.transform.position += body.velocity * Time.fixedDeltaTime;
			}
		}
		Time.time = time;
		Time.deltaTime = deltaTime;
		contacts.ForEach(contact => contact());
		contacts.Clear();
		foreach (MonoBehaviour script in Active<MonoBehaviour>()) {
			Call(script, "Update");
		}
		Input.keysDown.Clear();
		if (Application.levelToLoad == 0) {
			Build();
		}
	}

	private static List<T> Active<T>() where T : Component {
		return scene.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToList();
	}

	// Sends a message to the methods the scripts declare under its name, as Unity does.
	private static void Call(MonoBehaviour script, string message, params object[] args) {
		MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method != null) {
			method.Invoke(script, method.GetParameters().Length == 0 ? null : args);
		}
	}

	// A and B touch in the next frame: each gets the message with the other's collider.
	private static void Touch(string message, GameObject a, GameObject b) {
		if (a == null || b == null) {
			Console.WriteLine("No such object");
			return;
		}
		contacts.Add(() => {
			foreach (GameObject[] pair in new[] { new[] { a, b }, new[] { b, a } }) {
				Collider other = pair[1].GetComponent<Collider>();
				foreach (MonoBehaviour script in pair[0].GetComponents<MonoBehaviour>()) {
					Call(script, message, message == "OnCollisionEnter" ? new Collision { collider = other } : other);
				}
			}
		});
	}

	// The scene as its file would hold it; materials are blank placeholders named after their field.
	private static void Build() {
		scene = new List<GameObject>();
		started = new HashSet<MonoBehaviour>();
		materials = new Dictionary<string, Material>();
		Application.levelToLoad = -1;
		Make("Main", 0, 0, 0, typeof(MainScript));
		GameObject player = Make("Player", 0, 1, 0, typeof(Rigidbody), typeof(PlayerRotScript));
		Make("Main Camera", 0, 0.6f, 0, typeof(PlayerScript)).transform.SetParent(player.transform);
		Make("Floor", 0, 0, 0);
		Make("Bounce", 10, 0, 10);
		Make("Football", 14.82f, 0.5f, 60, typeof(Rigidbody), typeof(FootballScript)).GetComponent<Rigidbody>().isKinematic = true;
		Make("Goal", 14.82f, 2, 80);
		Make("GPUs", 5, 1.5f, 5, typeof(GPUsScript));
		Make("CPU", 14.82f, 31.5f, 75.80f, typeof(CPUScript));
		Make("NVRAM", 40.41f, 31.5f, 4.95f, typeof(NVRAMScript));
		Make("CDDrive", -5, 1.5f, 5, typeof(CDDriveScript), typeof(Renderer)).GetComponent<Renderer>().material = MaterialNamed("CDMaterial");
		Make("SaveBlock", 20, 0.5f, 0, typeof(SaveBlockScript));
		Make("Button", -10, 0.5f, 0, typeof(ButtonScript));
		GameObject universe = Make("Universe", 0, 0, 0);
		foreach (string name in new[] { "Tile", "Wall", "Sky", "Grass" }) {
			Make(name, 0, 0, 0, typeof(Renderer)).transform.SetParent(universe.transform);
		}
		foreach (MonoBehaviour script in Active<MonoBehaviour>()) {
			foreach (FieldInfo field in script.GetType().GetFields()) {
				field.SetValue(script, Inspector(field));
			}
		}
		foreach (string name in new[] { "pause", "footnotes", "gameOver", "leftBar", "rightBar", "pressEnterSave" }) {
			Find(name).SetActive(false);
		}
	}

	// Each object is tagged with its name.
	private static GameObject Make(string name, float x, float y, float z, params Type[] components) {
		GameObject o = new GameObject(name);
		o.tag = name;
		o.transform.position = new Vector3(x, y, z);
		o.AddComponent(typeof(Collider));
		foreach (Type type in components) {
			o.AddComponent(type);
		}
		scene.Add(o);
		return o;
	}

	// A field gets the object named after it, made if the scene has none; fields of one name share it.
	private static object Inspector(FieldInfo field) {
		if (field.FieldType == typeof(float)) {
			return 10f;
		}
		if (field.FieldType == typeof(Material)) {
			return MaterialNamed(field.Name);
		}
		GameObject o = Find(field.Name) ?? Make(field.Name, 0, 0, 0);
		return field.FieldType == typeof(GameObject) ? o : o.GetComponent(field.FieldType) ?? o.AddComponent(field.FieldType);
	}

	private static Material MaterialNamed(string name) {
		if (!materials.ContainsKey(name)) {
			materials[name] = new Material(name);
		}
		return materials[name];
	}

	private static GameObject Find(string name) {
		return scene.Find(o => string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase));
	}

	// One active object a line: name, position, euler angles, scale, then what it has of material, camera, sound and body.
	private static void Look() {
		foreach (GameObject o in scene.Where(o => o.activeInHierarchy)) {
			string line = o.name + " " + o.transform.position + " " + o.transform.eulerAngles + " " + o.transform.localScale;
			Renderer renderer = o.GetComponent<Renderer>();
			Camera camera = o.GetComponent<Camera>();
			AudioSource sound = o.GetComponent<AudioSource>();
			Rigidbody body = o.GetComponent<Rigidbody>();
			if (renderer != null && renderer.material != null) {
				line += " material " + renderer.material.name + " " + renderer.material.color;
			}
			if (camera != null) {
				line += " depth " + camera.depth;
			}
			if (sound != null && sound.isPlaying) {
				line += " playing";
			}
			if (body != null) {
				line += " velocity " + body.velocity + (body.isKinematic ? " kinematic" : "");
			}
			Console.WriteLine(line);
		}
	}
}
