// The host's part: the player's input. The touch screen is a device, so the Player takes typed
// commands on its standard input, one a line:
//   list                 the active panels and buttons
//   click <name|path>[#N] a tap as NGUI sends it (#N: the N-th of that path): OnPress true/false, OnClick to the object (UIButtonMessage and
//                        UIEventListener on it pass it on to their targets)
//   type <name> <text>   sets the text of the named UIInput
//   waitfor <name>       holds the next commands until the named object is active
//   show <name|path>     the texts of the active labels under the named object
//   submit <name>        the Enter key in the named UIInput (sends its text to its receiver)
//   wait <seconds>       holds the next commands for that long
//   key <KeyCode>        a key pressed for one frame and released the next (Escape: the device's back key)
//   tap <x> <y>          a touch at that screen point (pixels from the bottom left) held for 0.1 s, as the device gives it: the
//                        mouse position and button, which UICamera raycasts and sends on (a battle's ground: the leader goes there)
//   tap <name|path>[#N]  the same at the screen point where the main camera shows that object (a battle's enemy: the leader attacks it)
//   quit                 Application.Quit
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Commands
{
	static readonly Queue<string> s_lines = new Queue<string>();
	static float s_holdUntil;
	static string s_waitFor;
	static KeyCode? s_release;
	static float s_releaseAt;

	/// <summary>Reads standard input on a background thread; lines are run on the main thread by Run.</summary>
	public static void Listen()
	{
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null)
				lock (s_lines) s_lines.Enqueue(line);
		});
		reader.IsBackground = true;
		reader.Start();
	}

	public static void Add(string line)
	{
		lock (s_lines) s_lines.Enqueue(line);
	}

	/// <summary>Runs the commands that are due; called once a frame.</summary>
	public static void Run()
	{
		if (s_release != null && Time.realtimeSinceStartup >= s_releaseAt)
		{
			Input.FeedKey(s_release.Value, false);
			s_release = null;
		}
		while (true)
		{
			if (Time.realtimeSinceStartup < s_holdUntil)
				return;
			if (s_waitFor != null)
			{
				if (GameObject.Find(s_waitFor) == null)
					return;
				s_waitFor = null;
			}
			string line;
			lock (s_lines)
			{
				if (s_lines.Count == 0)
					return;
				line = s_lines.Dequeue().Trim();
			}
			if (line.Length > 0)
				Execute(line);
		}
	}

	public static void Execute(string line)
	{
		string[] parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		string arg = parts.Length > 1 ? parts[1] : string.Empty;
		Console.WriteLine("[Player] > " + line);
		switch (parts[0])
		{
			case "list":
				foreach (UIPanel panel in UnityEngine.Object.FindObjectsOfType<UIPanel>().Where(p => p.gameObject.activeInHierarchy))
					Console.WriteLine("[Player] panel  " + Path(panel.transform));
				foreach (Collider button in UnityEngine.Object.FindObjectsOfType<Collider>().Where(c => c.gameObject.activeInHierarchy))
					Console.WriteLine("[Player] button " + Path(button.transform));
				break;
			case "click":
				GameObject target = Find(arg);
				if (target == null)
					Console.WriteLine("[Player] no active object " + arg);
				// A switched-off collider (a disabled UIButton) takes no tap.
				else if (target.GetComponents<Collider>().Any(c => !c.enabled))
					Console.WriteLine("[Player] disabled " + arg);
				else
				{
					// A tap as UICamera sends it: pressed, released, clicked, the touch's current object the one tapped.
					UICamera.currentTouch = new UICamera.MouseOrTouch { current = target };
					target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
					target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
					target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
					UICamera.currentTouch = null;
				}
				break;
			case "type":
				GameObject field = GameObject.Find(arg);
				UIInput input = field == null ? null : field.GetComponent<UIInput>();
				if (input == null)
					Console.WriteLine("[Player] no active UIInput " + arg);
				else
					input.text = parts.Length > 2 ? parts[2] : string.Empty;
				break;
			case "show":
				GameObject shown = Find(arg);
				if (shown == null)
					Console.WriteLine("[Player] no active object " + arg);
				else
					foreach (UILabel label in shown.GetComponentsInChildren<UILabel>())
						if (!string.IsNullOrEmpty(label.text))
							Console.WriteLine("[Player] label  " + label.name + ": " + label.text);
				break;
			case "submit":
				GameObject entry = GameObject.Find(arg);
				if (entry == null || entry.GetComponent<UIInput>() == null)
					Console.WriteLine("[Player] no active UIInput " + arg);
				else
					entry.SendMessage("Submit", SendMessageOptions.DontRequireReceiver);
				break;
			case "waitfor":
				s_waitFor = arg;
				break;
			case "wait":
				s_holdUntil = Time.realtimeSinceStartup + float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture);
				break;
			case "key":
				KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), arg, true);
				Input.FeedKey(key, true);
				s_release = key;
				s_releaseAt = 0;
				break;
			case "tap":
				Vector3 screen;
				float x, y;
				if (parts.Length > 2 && float.TryParse(arg, out x) && float.TryParse(parts[2], out y))
					screen = new Vector3(x, y);
				else if (Find(arg) != null)
					screen = Camera.main.WorldToScreenPoint(Find(arg).transform.position);
				else
				{
					Console.WriteLine("[Player] no active object " + arg);
					break;
				}
				// A touch as the device gives it: the mouse's position and button (UICamera raycasts it), released 0.1 s later.
				Console.WriteLine("[Player] tap at " + (int)screen.x + " " + (int)screen.y);
				Input.mousePosition = screen;
				Input.FeedKey(KeyCode.Mouse0, true);
				s_release = KeyCode.Mouse0;
				s_releaseAt = Time.realtimeSinceStartup + 0.1f;
				s_holdUntil = s_releaseAt + Program.FrameTime;
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("[Player] commands: list, click <name>, type <name> <text>, show <name>, submit <name>, waitfor <name>, wait <seconds>, key <KeyCode>, tap <x> <y> | tap <name>, quit");
				break;
		}
	}

	/// <summary>The active object of that name or path; <path>#N: the N-th active object of that path (the rows of a list share their prefab's name).</summary>
	static GameObject Find(string arg)
	{
		int nth, hash = arg.LastIndexOf('#');
		return hash > 0 && int.TryParse(arg.Substring(hash + 1), out nth)
			? UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.activeInHierarchy && ("/" + Path(t)).EndsWith("/" + arg.Substring(0, hash))).Select(t => t.gameObject).Skip(nth - 1).FirstOrDefault()
			: GameObject.Find(arg);
	}

	static string Path(Transform t)
	{
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}
}
