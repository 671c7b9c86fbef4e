// The player's input as commands, one a line; see README.md for the list.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
	/// <summary>
	/// Invariant culture makes "0.5" parse as one half whatever the machine's locale, and Format
	/// prints numbers the same way.
	/// </summary>
	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

	public static void Run(string line)
	{
		// Repeated spaces give no empty words, so they never shift the arguments. A blank line
		// gives no words and does nothing.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// wait, press and mouse take a number or a button name as their second word, not an object
		// name. Any other command with a second word looks that object up, and an unknown name
		// ends the command here.
		bool named = w.Length > 1 && w[0] != "wait" && w[0] != "press" && w[0] != "mouse";
		GameObject target = named ? Find(w[1]) : null;
		if (named && target == null)
		{
			Console.WriteLine("no object " + w[1]);
			return;
		}
		// This can be null, and Touching checks for that inside the frame, not here.
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		switch (w[0])
		{
		case "wait":
			// Seconds become whole frames: "wait 1" with a FrameTime of 0.02 runs 50 frames, and
			// "wait 0.5" runs 25. The loop stops early once the game quits.
			for (int i = (int)Math.Round(float.Parse(w[1], Invariant) / Engine.FrameTime); i > 0 && !Engine.Quitting; i--)
				Engine.Frame();
			break;
		// Click runs in the frame's message step, after the Starts and before the Updates, the way
		// an input event arrives.
		case "click": Engine.Frame(() => Click(target)); break;
		// Input set before Engine.Frame is seen by that frame's Updates and OnGUIs and is cleared
		// when the frame ends.
		case "touch": Input.AddTouch(target.transform.position); Engine.Frame(); break;
		case "press": Input.PressButton(w[1]); Engine.Frame(); break;
		case "mouse": Input.PressMouse(new Vector2(float.Parse(w[1], Invariant), float.Parse(w[2], Invariant))); Engine.Frame(); break;
		// The player gets the message with the target's Collider as its argument. That argument is
		// null if the target has none.
		case "enter": Touching(player, target, "OnTriggerEnter", target.GetComponent<Collider>()); break;
		case "stay": Touching(player, target, "OnTriggerStay", target.GetComponent<Collider>()); break;
		case "leave": Touching(player, target, "OnTriggerExit", target.GetComponent<Collider>()); break;
		case "hit": Touching(player, target, "OnControllerColliderHit", new ControllerColliderHit(target)); break;
		// The position changes at once, without running a frame.
		case "move": target.transform.position = new Vector3(float.Parse(w[2], Invariant), float.Parse(w[3], Invariant), float.Parse(w[4], Invariant)); break;
		// All words after the method name become the arguments, so "call Menu SetLevel 2" passes
		// "2".
		case "call": Engine.Frame(() => Call(target, w[2], w[3..])); break;
		case "toggle": Engine.Frame(() => target.GetComponent<Toggle>().isOn = !target.GetComponent<Toggle>().isOn); break;
		// The target is null only when no name was given, because an unknown name has already
		// returned.
		case "show": if (target == null) ShowScene(); else Show(target); break;
		default: Console.WriteLine("unknown command " + w[0]); break;
		}
	}

	/// The object of that name, active or not, in creation order.
	public static GameObject Find(string name)
	{
		// Inactive objects count too. With duplicate names, the one created first wins.
		foreach (GameObject go in Engine.Objects)
			if (go.name == name) return go;
		return null;
	}

	/// Unity sends OnMouseDown through an enabled collider; an object without one takes it as well.
	static void Click(GameObject target)
	{
		Collider2D collider = target.GetComponent<Collider2D>();
		if (collider == null || collider.enabled) Engine.Send(target, "OnMouseDown");
	}

	/// The player's collider meets the object's, which must be active to be met.
	static void Touching(GameObject player, GameObject target, string message, object arg)
	{
		// Both checks run when the frame's message step runs, not when the command is read.
		// Through Unity's null rule, a destroyed player counts as null.
		Engine.Frame(() => { if (player != null && target.activeInHierarchy) Engine.Send(player, message, arg); });
	}

	/// A UI event: a public method, static or not, of the first of the object's components that has one
	/// taking these arguments; what it returns is written out.
	static void Call(GameObject target, string method, string[] args)
	{
		// Components are tried in the order they were attached, and only the first with a match is
		// called.
		foreach (Component c in target.GetComponents<Component>())
		{
			// Only the name and the argument count are matched, so among overloads with the same
			// count the first one found is used.
			MethodInfo m = Engine.Find(c.GetType(), method, args.Length, true);
			if (m == null) continue;
			ParameterInfo[] ps = m.GetParameters();
			object[] values = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
				values[i] = ps[i].ParameterType.IsEnum ? Enum.Parse(ps[i].ParameterType, args[i]) : Convert.ChangeType(args[i], ps[i].ParameterType, Invariant);
			object result = m.Invoke(c, values);
			// A void method prints nothing. Otherwise the result prints as, for example, "GetScore
			// = 3".
			if (m.ReturnType != typeof(void)) Console.WriteLine(method + " = " + Format(result));
			return;
		}
		Console.WriteLine("no " + method + " on " + target.name);
	}

	static void ShowScene()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Format(Time.timeScale));
		// Drawn holds only the labels from the last frame's OnGUI.
		foreach (string text in GUI.Drawn) Console.WriteLine("text: " + text);
	}

	/// As an inspector shows it: whether the object is active, and its components' public state.
	static void Show(GameObject go)
	{
		Console.WriteLine(go.name + (go.activeInHierarchy ? " (active)" : " (inactive)") + (go.tag != "Untagged" ? " tag " + go.tag : ""));
		foreach (Component c in go.GetComponents<Component>())
		{
			Console.WriteLine("  " + c.GetType().Name);
			// The walk runs from the most derived type up to Component but leaves Component out,
			// so Behaviour's enabled still shows. DeclaredOnly lists each member once.
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					Console.WriteLine("    " + f.Name + " = " + Format(f.GetValue(c)));
				foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					Console.WriteLine("    " + p.Name + " = " + Format(p.GetValue(c)));
			}
		}
	}

	static string Format(object value)
	{
		// This check comes before the null check because a destroyed object is not a null
		// reference. Its bool conversion is false, so it prints "null".
		if (value is UnityEngine.Object) return (UnityEngine.Object)value ? ((UnityEngine.Object)value).name : "null";
		if (value == null) return "null";
		// At most three decimals: 0.33333 prints "0.333" and 2 prints "2".
		if (value is float) return ((float)value).ToString("0.###", Invariant);
		// This must come before the IEnumerable check, because a string would otherwise print as a
		// list of its characters.
		if (value is string) return "\"" + value + "\"";
		if (value is IEnumerable)
		{
			ArrayList items = new ArrayList();
			foreach (object item in (IEnumerable)value) items.Add(Format(item));
			// A list of more than 12 items shows only its count, for example "[40 items]".
			return items.Count > 12 ? "[" + items.Count + " items]" : "[" + string.Join(", ", items.ToArray()) + "]";
		}
		return Convert.ToString(value, Invariant);
	}
}
