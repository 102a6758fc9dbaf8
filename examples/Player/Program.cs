// The host's part: what the Unity player does. It makes the start object, runs frames, feeds typed input
// (touches and clicks) and prints the screen as text. `--fast` runs frames only during `wait`, without sleeping.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// One frame at 30 per second; a fast wait steps Math.Round(seconds / FrameTime) frames, e.g.
	/// wait 1 gives 30 frames and wait 0.05 gives 1.5, which rounds to 2.
	/// </summary>
	const float FrameTime = 1f / 30f;
	/// <summary>
	/// Only objects with exactly these names are listed in the sea part of screen.
	/// </summary>
	static readonly string[] SeaNames = { "Fish", "BossFish", "Box", "Boat", "Cat" };
	static bool fast;

	static void Main(string[] args)
	{
		fast = args.Contains("--fast");
		// Invariant culture makes float.Parse read "0.5" and ToString("0.##") write a dot on any
		// machine locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		new GameObject("GameplayRoot").AddComponent<GameplayRoot>();
		// One frame runs before any command is read.
		EngineLoop.Step(FrameTime);

		var lines = new BlockingCollection<string>();
		// Input is read on a background thread so frames keep running while no line has arrived;
		// CompleteAdding at end of input lets the main loop end.
		new Thread(() => { string l; while ((l = Console.ReadLine()) != null) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
		var clock = Stopwatch.StartNew();
		double waitUntil = 0, last = 0;
		while (true)
		{
			// In normal mode no command is read until the current wait deadline has passed; fast
			// mode reads one on every pass.
			if (fast || clock.Elapsed.TotalSeconds >= waitUntil)
			{
				string line = null;
				// Fast mode blocks until a line arrives or input ends, so it never reaches the
				// frame step below and frames advance only inside wait; normal mode only polls.
				if (fast ? !lines.TryTake(out line, Timeout.Infinite) : !lines.TryTake(out line))
				{
					if (lines.IsCompleted) break;
				}
				else
				{
					Console.WriteLine("> " + line);
					try
					{
						// Bad arguments, such as a missing coordinate or a number that does not
						// parse, throw here and are printed, and the loop goes on.
						if (!Run(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries), ref waitUntil, clock)) break;
					}
					catch (Exception e)
					{
						Console.WriteLine("error: " + e.Message);
					}
					// The next command is read before any frame runs, so commands with no wait
					// between them act in the same frame.
					continue;
				}
			}
			// Sleeps until one FrameTime after the last frame, e.g. last 1.0 and now 1.01 sleeps
			// about 23 ms; a late frame sleeps 0.
			Thread.Sleep(Math.Max(0, (int)((last + FrameTime - clock.Elapsed.TotalSeconds) * 1000)));
			var now = clock.Elapsed.TotalSeconds;
			// The step gets the real time since the last frame, which can be longer than
			// FrameTime.
			EngineLoop.Step((float)(now - last));
			last = now;
		}
		EngineLoop.Quit();
	}

	/// <summary>
	/// Returns false only for quit; an empty line keeps the loop running.
	/// </summary>
	static bool Run(string[] cmd, ref double waitUntil, Stopwatch clock)
	{
		if (cmd.Length == 0) return true;
		switch (cmd[0])
		{
			case "wait":
				var seconds = float.Parse(cmd[1]);
				// A normal wait only sets the deadline; the main loop keeps stepping frames and
				// reads nothing until it passes.
				if (!fast) waitUntil = clock.Elapsed.TotalSeconds + seconds;
				else for (int i = 0; i < Math.Round(seconds / FrameTime); i++) EngineLoop.Step(FrameTime);
				break;
			case "down":
			case "move":
				Input.mousePosition = new Vector3(float.Parse(cmd[1]), float.Parse(cmd[2]), 0);
				// Both down and move set the position, but only down holds the pointer, so move
				// alone drags only after a down.
				if (cmd[0] == "down") Input.mouseHeld = true;
				break;
			case "up":
				Input.mouseHeld = false;
				break;
			case "click":
				// The path is the remaining words joined by single spaces, so names with spaces
				// still match.
				Click(string.Join(" ", cmd.Skip(1)));
				break;
			case "screen":
				Screen();
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("error: unknown command " + cmd[0] + " (wait S, down X Y, move X Y, up, click PATH, screen, quit)");
				break;
		}
		return true;
	}

	static Transform UIRoot()
	{
		// With no object named UIRoot this throws, and Main prints the error.
		return GameObject.Find("UIRoot").transform;
	}

	/// <summary>
	/// The path of a UI object under the UI root; a name shared by siblings gets its index among them, e.g. Cell[1].
	/// </summary>
	static string PathOf(Transform t)
	{
		var parts = new List<string>();
		// Climbs until UIRoot or a top-level object, leaving that object's name out, e.g. the
		// second Cell under UIRoot/GamingPanel gives GamingPanel/Cell[1].
		for (; t != null && t.parent != null && t.name != "UIRoot"; t = t.parent)
		{
			// The index counts only siblings of the same name, so other children between them do
			// not shift it.
			var siblings = Enumerable.Range(0, t.parent.childCount).Select(t.parent.GetChild).Where(c => c.name == t.name).ToList();
			parts.Insert(0, siblings.Count > 1 ? t.name + "[" + siblings.IndexOf(t) + "]" : t.name);
		}
		return string.Join("/", parts);
	}

	/// <summary>
	/// Depth-first, each object before its children, starting with t itself.
	/// </summary>
	static IEnumerable<Transform> Walk(Transform t)
	{
		yield return t;
		for (int i = 0; i < t.childCount; i++)
			foreach (var c in Walk(t.GetChild(i))) yield return c;
	}

	static void Click(string path)
	{
		// PathOf is computed for every object under the root; an inactive match is found and then
		// rejected below.
		var target = Walk(UIRoot()).FirstOrDefault(t => PathOf(t) == path);
		if (target == null || !target.gameObject.activeInHierarchy)
		{
			Console.WriteLine("error: nothing shown at " + path);
			return;
		}
		var toggle = target.GetComponent<Toggle>();
		var button = target.GetComponent<Button>();
		// A toggle is only ever switched on; a button also has to be enabled.
		if (toggle != null && toggle.interactable) toggle.isOn = true;
		else if (button != null && button.interactable && button.enabled) button.onClick.Invoke();
		else Console.WriteLine("error: " + path + " is not an interactable button or toggle");
	}

	static void Screen()
	{
		// Only direct children of UIRoot count as panels, and an inactive one is skipped with
		// everything under it.
		for (int i = 0; i < UIRoot().childCount; i++)
		{
			var panel = UIRoot().GetChild(i);
			if (!panel.gameObject.activeInHierarchy) continue;
			Console.WriteLine("panel " + panel.name);
			// Walk includes the panel itself, so the panel's own components are listed too.
			foreach (var t in Walk(panel).Where(t => t.gameObject.activeInHierarchy))
			{
				var text = t.GetComponent<Text>();
				if (text != null && text.enabled && !string.IsNullOrEmpty(text.text))
					Console.WriteLine("  text " + PathOf(t) + " = " + text.text.Replace("\n", "\\n"));
				var button = t.GetComponent<Button>();
				if (button != null)
					Console.WriteLine("  button " + PathOf(t) + (button.interactable ? "" : " (not interactable)"));
				var toggle = t.GetComponent<Toggle>();
				if (toggle != null)
					Console.WriteLine("  toggle " + PathOf(t) + (toggle.isOn ? " on" : " off"));
				var slider = t.GetComponent<Slider>();
				if (slider != null)
					Console.WriteLine("  slider " + PathOf(t) + " = " + slider.value.ToString("0.##"));
				var image = t.GetComponent<Image>();
				if (image != null && image.sprite != null)
					Console.WriteLine("  image " + PathOf(t) + " = " + image.sprite.name + (image.color == Color.white ? "" : " " + Describe(image.color)));
			}
		}
		Console.WriteLine("sea");
		foreach (var t in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			if (!SeaNames.Contains(t.name) || !t.gameObject.activeInHierarchy) continue;
			// Positions are the main camera's screen coordinates, rounded to whole pixels.
			var p = Camera.main.WorldToScreenPoint(t.position);
			Console.WriteLine("  " + t.name + " at " + Mathf.Round(p.x) + " " + Mathf.Round(p.y));
		}
	}

	static string Describe(Color c)
	{
		// Black gets its name; any other colour gives its four parts, e.g. 1, 0.5, 0, 1 prints as
		// color 1,0.5,0,1.
		return c == Color.black ? "black" : string.Format("color {0:0.##},{1:0.##},{2:0.##},{3:0.##}", c.r, c.g, c.b, c.a);
	}
}
