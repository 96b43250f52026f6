using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene, then does the engine's part — runs frames and feeds the mouse and
/// UI clicks typed on standard input, one command a line.
/// </summary>
public static class Program
{
	public const float frameTime = 1f / 60;

	public static void Main()
	{
		scene sc = new scene();
		engine.frame(frameTime);
		Console.WriteLine("commands: frames N | mouse X Y | down | up | click NAME METHOD [ARG] | show");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] ww = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (ww.Length == 0) { continue; }
			// As Unity does, an error in a script is reported and the game goes on.
			try { run(sc, ww, line); }
			catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
		}
	}

	// One command; an unknown one gets a line saying so.
	static void run(scene sc, string[] ww, string line)
	{
		if (ww[0] == "frames" && ww.Length == 2 && int.TryParse(ww[1], out int nn)) { for (int ii = 0; ii < nn; ii++) { engine.frame(frameTime); } }
		else if (ww[0] == "mouse" && ww.Length == 3 && float.TryParse(ww[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float xx)
			&& float.TryParse(ww[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float yy)) { engine.mouse(xx, yy); }
		else if (ww[0] == "down") { engine.button(true); engine.frame(frameTime); }
		else if (ww[0] == "up") { engine.button(false); engine.frame(frameTime); }
		else if (ww[0] == "click" && (ww.Length == 3 || ww.Length == 4)) { Console.WriteLine(click(sc, ww[1], ww[2], ww.Length == 4 ? ww[3] : null)); }
		else if (ww[0] == "show") { Console.Write(show()); }
		else { Console.WriteLine("unknown command: " + line); }
	}

	/// <summary>
	/// What a UI button's On Click does: calls the public method of a game script on the active
	/// object, with an int or float argument, then runs one frame.
	/// </summary>
	public static string click(scene sc, string name, string method, string arg)
	{
		if (!sc.named.TryGetValue(name, out GameObject go)) { return "no object " + name; }
		if (!go.activeInHierarchy) { return name + " is inactive"; }
		foreach (MonoBehaviour mb in scripts(go))
		{
			MethodInfo mm = mb.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
			if (mm == null || mm.GetParameters().Length != (arg == null ? 0 : 1)) { continue; }
			object[] args = null;
			if (arg != null)
			{
				if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float ff)) { return "not a number: " + arg; }
				args = new object[] { Convert.ChangeType(ff, mm.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
			}
			mm.Invoke(mb, args);
			engine.frame(frameTime);
			return "clicked " + name + " " + method + (arg == null ? "" : " " + arg);
		}
		return name + " has no " + method;
	}

	// The game's own scripts on an object.
	static List<MonoBehaviour> scripts(GameObject go)
	{
		List<MonoBehaviour> found = new List<MonoBehaviour>();
		foreach (MonoBehaviour mb in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			if (mb.gameObject == go && mb.GetType().Assembly == typeof(progAll).Assembly) { found.Add(mb); }
		}
		return found;
	}

	public static string show()
	{
		progAll pa = progAll._instance;
		string ee = "hub " + pa.hub + ", lvl " + pa.lvl + ", story " + pa.uv_story + ", stade " + pa.uv_storyStade
			+ ", dialOn " + pa.dialOn + ", obOn " + pa.obOn + ", cursorTimer " + pa.cursorTimer.ToString("0.00", CultureInfo.InvariantCulture)
			+ "\nslots: " + string.Join(" ", pa.slotItem) + "\n";
		foreach (Text tt in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			if (tt.text.Length > 0) { ee += tt.gameObject.name + ": " + tt.text.Replace("\n", " / ") + "\n"; }
		}
		List<string> names = new List<string>();
		foreach (MonoBehaviour mb in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			if (mb.GetType().Assembly == typeof(progAll).Assembly && !names.Contains(mb.gameObject.name)) { names.Add(mb.gameObject.name); }
		}
		return ee + "clickable: " + string.Join(" ", names) + "\n";
	}
}
