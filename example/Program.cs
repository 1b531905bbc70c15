// The host's part: builds scene 0, runs the engine loop at 50 frames a second, and reads the
// player's input as one command a line on standard input (a text stand-in for the touch screen).
using System;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host {
	/// <summary>
	/// Each step of wait and key advances the engine by this frame length.
	/// </summary>
	public const float Frame = 0.02f;

	/// <summary>A fresh world with PlayerPrefs in the given file, and scene 0 loaded.</summary>
	public static void Start(string prefsPath) {
		// The prefs path is set before Engine.Reset and the first load.
		PlayerPrefs.path = prefsPath;
		Engine.Reset();
		// Later loads go through buildScene to GameScene.Build, which prints a message for every
		// index except 0.
		Engine.buildScene = GameScene.Build;
		Engine.Load(() => GameScene.Build(0));
	}

	static T Handler<T>(GameObject o) where T : class {
		T h = o.GetComponent<T>();
		// Reports the missing handler and returns null; callers then skip the call.
		if (h == null) Engine.Say(o.name + " takes no " + typeof(T).Name);
		return h;
	}

	/// <summary>Carries out one command; an unknown object or method is said, not thrown.</summary>
	public static void Command(string line) {
		// Empty entries are dropped, so repeated spaces between words are harmless, and a blank
		// line does nothing.
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// The second word is looked up as an object for every command, even for wait and stick,
		// where it is a number.
		GameObject o = w.Length > 1 ? Engine.FindAny(w[1]) : null;
		PointerEventData e = new PointerEventData();
		// The command is keyed by its verb and word count, for example "tap/4" for "tap <object>
		// <method> <arg>". These first cases need no object.
		switch (w[0] + "/" + w.Length) {
			case "wait/2":
				Engine.Run(float.Parse(w[1]), Frame);
				return;
			case "stick/3":
				Input.SetAxis("Horizontal", float.Parse(w[1]));
				Input.SetAxis("Vertical", float.Parse(w[2]));
				return;
			case "key/2":
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				Engine.Frame(Frame);
				return;
			case "show/1":
				Show();
				return;
		}
		if (w[0] == "show") {
			// Everything after "show" is the name, so names containing spaces work; the bare
			// "show" case has already returned above.
			string name = line.Trim().Substring(4).Trim();
			o = Engine.FindAny(name);
			if (o == null) Engine.Say("no object " + name);
			else Engine.Say(o.name + (o.activeInHierarchy ? " active " : " inactive ") + o.transform.position + " scale " + o.transform.localScale);
			return;
		}
		if (o == null) {
			Engine.Say(w.Length > 1 ? "no object " + w[1] : "unknown command " + line);
			return;
		}
		// From here on, o is a found object.
		switch (w[0] + "/" + w.Length) {
			case "tap/3":
			case "tap/4":
				Tap(o, w[2], w.Length > 3 ? w[3] : null);
				break;
			case "press/2":
				if (Handler<IPointerDownHandler>(o) != null) o.GetComponent<IPointerDownHandler>().OnPointerDown(e);
				break;
			case "release/2":
				if (Handler<IPointerUpHandler>(o) != null) o.GetComponent<IPointerUpHandler>().OnPointerUp(e);
				break;
			case "drag/3":
				GameObject slot = Engine.FindAny(w[2]);
				if (slot == null || Handler<IBeginDragHandler>(o) == null) break;
				o.GetComponent<IBeginDragHandler>().OnBeginDrag(e);
				// The pointer is moved to the slot before OnDrag, so the drag handler sees it over
				// the slot. The drop comes next, then the end of the drag.
				Input.mousePosition = slot.transform.position;
				if (o.GetComponent<IDragHandler>() != null) o.GetComponent<IDragHandler>().OnDrag(e);
				if (Handler<IDropHandler>(slot) != null) slot.GetComponent<IDropHandler>().OnDrop(e);
				if (o != null && o.GetComponent<IEndDragHandler>() != null) o.GetComponent<IEndDragHandler>().OnEndDrag(e);
				break;
			case "click/2":
				Collider c = o.GetComponent<Collider>();
				// The click reaches its handlers only when the object has an enabled collider and
				// is active in the hierarchy.
				if (c == null || !c.enabled || !o.activeInHierarchy) {
					Engine.Say(o.name + " takes no click");
					break;
				}
				foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>()) {
					// OnMouseUp is found whether public or not and is called on every enabled
					// behaviour that has it.
					MethodInfo m = b.GetType().GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
					if (m != null && b.enabled) Engine.Call(b, m, null);
				}
				break;
			default:
				Engine.Say("unknown command " + line);
				break;
		}
	}

	// A UI button: calls the public method on the object's components.
	static void Tap(GameObject o, string method, string arg) {
		foreach (MonoBehaviour b in o.GetComponents<MonoBehaviour>()) {
			foreach (MethodInfo m in b.GetType().GetMethods()) {
				ParameterInfo[] p = m.GetParameters();
				// Only methods named as asked and taking no parameter, or exactly one when an
				// argument is given, qualify. The first match is called, and the search stops
				// there.
				if (m.Name != method || p.Length != (arg == null ? 0 : 1)) continue;
				// The argument text is converted to the parameter's type; for example, "3" becomes
				// 3 for an int parameter.
				Engine.Call(b, m, arg == null ? null : new object[] { Convert.ChangeType(arg, p[0].ParameterType) });
				return;
			}
		}
		Engine.Say("no method " + method + " on " + o.name);
	}

	static void Show() {
		StringBuilder sb = new StringBuilder();
		// Reports the text of every active, enabled Text under Canvas, one per line, and then the
		// hero's position.
		GameObject canvas = GameObject.Find("Canvas");
		if (canvas != null) Texts(canvas.transform, sb);
		GameObject hero = GameObject.FindGameObjectWithTag("Player");
		if (hero != null) sb.Append("hero " + hero.transform.position);
		Engine.Say(sb.ToString().TrimEnd());
	}

	static void Texts(Transform t, StringBuilder sb) {
		// An inactive object ends the walk for its whole branch, so texts under hidden panels are
		// not listed.
		if (!t.gameObject.activeInHierarchy) return;
		Text text = t.GetComponent<Text>();
		if (text != null && text.enabled) sb.Append(t.name + " " + text.text + "\n");
		foreach (Transform c in t) Texts(c, sb);
	}
}

public static class Program {
	public static void Main() {
		// Start receives the current PlayerPrefs.path, so the default path stays in use. Commands
		// are then read until end of input or until Engine.quit is set.
		Host.Start(PlayerPrefs.path);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Host.Command(line);
	}
}
