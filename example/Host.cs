// The host's part (Unity's, which is not rebuilt): builds the scene "jail" and plays lines of typed input.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

/// <summary>
/// Reads standard input one line at a time and plays each line against the scene, stopping when
/// input ends or Engine.quit is set. Start clears the engine and registers JailScene.Build under
/// "jail" before calling it, so a later load of that scene rebuilds the same objects. In Run a
/// known first word acts on a named object or prints state. Any other line, even an empty one,
/// holds its words as buttons and advances one frame. A failing line is reported with its text, and
/// the next line is read.
/// </summary>
public static class Host {
	/// <summary>
	/// Unscaled seconds per frame, so "wait 1" runs 1 / 0.02 = 50 frames.
	/// </summary>
	public const float FrameTime = 0.02f;

	public static void Main() {
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) {
				Console.Error.WriteLine(line + ": " + e.Message);
			}
		}
	}

	public static void Start() {
		Engine.Reset();
		SceneManager.scenes["jail"] = JailScene.Build;
		JailScene.Build();
	}

	public static GameObject Find(string name) {
		// Searches every object, inactive ones too, unlike GameObject.Find.
		return Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
	}

	/// <summary>One line of input: a command, or a frame holding the keys and actions it names.</summary>
	public static void Run(string line) {
		string[] t = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (t.FirstOrDefault()) {
		case "wait":
			// Each waited frame is an empty input line, so nothing is held while waiting, and the
			// loop stops early once the scene quits.
			for (int i = (int)Math.Round(Number(t[1]) / FrameTime); i > 0 && !Engine.quit; i--) Run("");
			break;
		case "send":
			Find(t[1]).SendMessage(t[2], t.Length > 3 ? Number(t[3]) : null);
			break;
		case "enter":
			Find(t[1]).GetComponent<IPointerEnterHandler>().OnPointerEnter(new PointerEventData());
			break;
		case "exit":
			Find(t[1]).GetComponent<IPointerExitHandler>().OnPointerExit(new PointerEventData());
			break;
		case "click":
			// "click NameField 2" sends select and click twice, with clickCount 1 and then 2, as a
			// double click does.
			for (int i = 1; i <= int.Parse(t[2]); i++) {
				Find(t[1]).GetComponent<ISelectHandler>()?.OnSelect(new BaseEventData());
				Find(t[1]).GetComponent<IPointerClickHandler>()?.OnPointerClick(new PointerEventData { clickCount = i });
			}
			break;
		case "move":
			Find(t[1]).transform.position = new Vector3(Number(t[2]), Number(t[3]), Number(t[4]));
			break;
		case "show":
			if (t.Length > 1) Show(Find(t[1]));
			else Console.WriteLine("time=" + Text(Time.time) + " timeScale=" + Text(Time.timeScale) + " quality=" + QualitySettings.names[QualitySettings.GetQualityLevel()]);
			break;
		default:
			Input.Hold(t);
			Engine.Step(FrameTime);
			break;
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static void Show(GameObject o) {
		Rigidbody rb = o.GetComponent<Rigidbody>();
		Console.WriteLine(o.name + " active=" + o.activeSelf + " position=" + o.transform.position + " rotation=" + o.transform.eulerAngles
			+ (rb ? " velocity=" + rb.velocity : ""));
		foreach (MonoBehaviour s in o.GetComponents<MonoBehaviour>()) Console.WriteLine("  " + s.GetType().Name + ": " + Fields(s));
	}

	static string Fields(object value) {
		return string.Join(" ", value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => f.Name + "=" + Text(f.GetValue(value))));
	}

	static string Text(object value) {
		switch (value) {
		case null: return "null";
		case Object o: return o ? o.name : "null";
		case string s: return s;
		// Strings are matched before IEnumerable, which they also are, so they print whole rather
		// than as a list of characters.
		case IEnumerable e: return "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]";
		case Delegate d: return d.Method.Name;
		case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
		case Vector3 v: return v.ToString();
		case bool b: return b.ToString();
		default: return "{" + Fields(value) + "}";
		}
	}
}
