using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Unity player's part: registers the scenes, loads the first one and runs the frame loop,
/// one command from standard input at a time. What the game logs goes to the console.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Scenes.Register();
		// What plays is printed, as it would be heard: the source's object and the clip.
		AudioSource.onPlay = (source, clip) => Console.WriteLine("sound " + source.name + ": " + clip.name);
		SceneManager.LoadScene(Scenes.Lobby);
		// The first frame starts the lobby (which adds LobbyAdded), the second starts what it added.
		Frames(2);

		string line;
		while (!EngineLoop.quitRequested && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0)
				continue;
			int space = line.IndexOf(' ');
			string command = space < 0 ? line : line.Substring(0, space);
			string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
			if (command == "quit")
				break;
			try
			{
				Run(command, arg);
			}
			catch (Exception e)
			{
				// What a click or key runs in the game is logged as Unity logs it; the player goes on.
				Debug.LogException(e);
			}
		}
		return 0;
	}

	static void Run(string command, string arg)
	{
		int count;
		float seconds;
		KeyCode key;
		GameObject go;
		switch (command)
		{
			case "frames":
				if (int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out count))
					Frames(count);
				else
					Console.WriteLine("host: frames needs a number");
				break;
			case "wait":
				if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					Wait(seconds);
				else
					Console.WriteLine("host: wait needs seconds");
				break;
			case "click":
			case "press":
				if ((go = Need(arg, IsClickable)) == null)
					break;
				if (!(command == "click" ? UICamera.Click(go) : UICamera.Press(go, true)))
					Console.WriteLine("host: " + arg + " cannot be touched");
				Frames(1);
				break;
			case "release":
				if ((go = Need(arg, IsClickable)) == null)
					break;
				UICamera.Press(go, false);
				Frames(1);
				break;
			case "tap":
				if ((go = Need(arg, IsTappable)) != null)
					Tap(go);
				break;
			case "aim":
				if ((go = Need(arg, null)) != null)
					Aim(go);
				break;
			case "slide":
				// "slide NAME V": the slider's thumb dragged to V (0..1).
				int at = arg.LastIndexOf(' ');
				if (at < 0 || !float.TryParse(arg.Substring(at + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out float v))
					Console.WriteLine("host: slide needs a name and a value");
				else if ((go = Need(arg.Substring(0, at), g => g.GetComponent<UISlider>() != null)) != null)
				{
					go.GetComponent<UISlider>().value = v;
					Frames(1);
				}
				break;
			case "drag":
				// "drag NAME DX DY": a finger dragged DX, DY screen pixels on that widget.
				string[] words = arg.Split(' ');
				if (words.Length < 3 || !float.TryParse(words[words.Length - 2], NumberStyles.Float, CultureInfo.InvariantCulture, out float dx)
					|| !float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out float dy))
					Console.WriteLine("host: drag needs a name and two numbers");
				else if ((go = Need(string.Join(" ", words, 0, words.Length - 2), IsClickable)) != null)
					Drag(go, new Vector2(dx, dy));
				break;
			case "key":
				if (!Enum.TryParse(arg, true, out key))
				{
					Console.WriteLine("host: no key " + arg);
					break;
				}
				Input.SetKeyDown(key);
				Frames(1);
				Input.SetKeyUp(key);
				Frames(1);
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("host: unknown command " + command);
				break;
		}
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n && !EngineLoop.quitRequested; i++)
			EngineLoop.Step();
	}

	/// <summary>Runs until S seconds of game time have passed (at most S*600 frames, so a paused game does not hang).</summary>
	static void Wait(float seconds)
	{
		float end = Time.time + seconds;
		int limit = (int)Math.Ceiling(seconds * 600);
		for (int i = 0; i < limit && Time.time < end && !EngineLoop.quitRequested; i++)
			EngineLoop.Step();
	}

	/// <summary>A finger down and up at the main camera's screen point of the object, as the touch screen gives it.</summary>
	static void Tap(GameObject go)
	{
		Camera cam = Camera.main;
		Vector3 screen = cam.WorldToScreenPoint(go.transform.position);
		Vector2 pos = new Vector2(screen.x, screen.y);
		Touch touch = new Touch();
		touch.fingerId = 0;
		touch.position = pos;
		touch.phase = TouchPhase.Began;
		Input.SetTouches(touch);
		Input.mousePosition = new Vector3(pos.x, pos.y, 0);
		Input.SetMouseButton(0, true);
		Frames(1);
		touch.phase = TouchPhase.Ended;
		Input.SetTouches(touch);
		Input.SetMouseButton(0, false);
		// NGUI's 3D event camera: the object under the finger gets the click (UIEventListener, OnClick).
		RaycastHit hit;
		if (Physics.Raycast(cam.ScreenPointToRay(screen), out hit) && IsClickable(hit.collider.gameObject))
			UICamera.Click(hit.collider.gameObject);
		Frames(1);
		Input.SetTouches();
		Frames(1);
	}

	/// <summary>
	/// A finger pressed on the widget at the screen's middle, moved by the given pixels over ten
	/// frames and lifted, with NGUI's press, drag start, drags and drag end.
	/// </summary>
	static void Drag(GameObject go, Vector2 by)
	{
		Vector2 from = new Vector2(Screen.width / 2f, Screen.height / 2f);
		Input.mousePosition = from;
		UICamera.Press(go, true);
		UICamera.Drag(go, Vector2.zero, true);
		for (int i = 1; i <= 10; i++)
		{
			Input.mousePosition = from + by * (i / 10f);
			UICamera.Drag(go, by / 10f);
			Frames(1);
		}
		UICamera.Drag(go, Vector2.zero, false, true);
		UICamera.Press(go, false);
		Frames(1);
	}

	/// <summary>
	/// The gyro's part: the device attitude that turns the player's view (GyroCamera: heading,
	/// then attitude) so that the main camera looks at the object.
	/// </summary>
	static void Aim(GameObject go)
	{
		Transform view = Camera.main.transform;
		Quaternion look = Quaternion.LookRotation(go.transform.position - view.position);
		GyroCamera gyro = view.GetComponentInParent<GyroCamera>();
		if (gyro == null)
		{
			view.rotation = look;
			Input.gyro.attitude = look;
		}
		else
		{
			Transform g = gyro.transform;
			Quaternion parent = g.parent != null ? g.parent.rotation : Quaternion.identity;
			Quaternion heading = g.localRotation;
			if (SaveLoadDataManager.GetUseGyro())
				heading = heading * Quaternion.Inverse(Quaternion.Euler(Input.gyro.attitude.eulerAngles));
			Quaternion want = Quaternion.Inverse(view.rotation * Quaternion.Inverse(g.rotation)) * look;
			Input.gyro.attitude = Quaternion.Inverse(parent * heading) * want;
		}
		Frames(1);
	}

	static void Show()
	{
		for (int i = 0; i < SceneManager.sceneCount; i++)
			Console.WriteLine("scene: " + SceneManager.GetSceneAt(i).name);
		List<Transform> all = ActiveTransforms();
		foreach (Transform t in all)
			foreach (UILabel label in t.GetComponents<UILabel>())
				if (label.enabled)
					Console.WriteLine("label " + PathOf(t) + ": " + label.text.Replace("\n", "\\n"));
		// What the check boxes and sliders show, and the language the texts are in.
		foreach (Transform t in all)
		{
			foreach (UIToggle toggle in t.GetComponents<UIToggle>())
				Console.WriteLine("toggle " + PathOf(t) + ": " + (toggle.value ? "on" : "off"));
			foreach (UISlider slider in t.GetComponents<UISlider>())
				Console.WriteLine("slider " + PathOf(t) + ": " + slider.value.ToString("0.00", CultureInfo.InvariantCulture));
		}
		Console.WriteLine("language: " + Localization.language);
		List<string> clicks = new List<string>();
		List<string> taps = new List<string>();
		foreach (Transform t in all)
		{
			if (IsClickable(t.gameObject))
				clicks.Add(PathOf(t));
			if (IsTappable(t.gameObject))
				taps.Add(t.name);
		}
		Console.WriteLine("click: " + string.Join(", ", clicks));
		Console.WriteLine("tap: " + string.Join(", ", taps));
	}

	/// <summary>An object an NGUI click reaches: a button, toggle, event listener or an OnClick handler.</summary>
	static bool IsClickable(GameObject go)
	{
		Collider col = go.GetComponent<Collider>();
		if (col != null && !col.enabled)
			return false;
		if (go.GetComponent<UIButton>() != null || go.GetComponent<UIToggle>() != null || go.GetComponent<UIEventListener>() != null)
			return true;
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			if (mb != null && mb.GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
				return true;
		return false;
	}

	/// <summary>An object a screen touch reaches: an enabled collider of the lobby's 3D buttons, or a touch object.</summary>
	static bool IsTappable(GameObject go)
	{
		if (go.GetComponent<TouchObject>() != null)
			return true;
		Collider col = go.GetComponent<Collider>();
		if (col == null || !col.enabled)
			return false;
		foreach (LobbyTouchManager ltm in UnityEngine.Object.FindObjectsOfType<LobbyTouchManager>())
			if (Array.IndexOf(ltm.boxCollider, col) >= 0)
				return true;
		return false;
	}

	static List<Transform> ActiveTransforms()
	{
		List<Transform> all = new List<Transform>(UnityEngine.Object.FindObjectsOfType<Transform>());
		all.RemoveAll(t => !t.gameObject.activeInHierarchy);
		all.Sort((a, b) => string.CompareOrdinal(PathOf(a), PathOf(b)));
		return all;
	}

	public static string PathOf(Transform t)
	{
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}

	/// <summary>The active object of that name or path (or path end); one the command can reach comes first.</summary>
	static GameObject Need(string name, Func<GameObject, bool> reachable)
	{
		GameObject first = null;
		foreach (Transform t in ActiveTransforms())
		{
			string path = PathOf(t);
			if (t.name != name && path != name && !path.EndsWith("/" + name))
				continue;
			if (reachable == null || reachable(t.gameObject))
				return t.gameObject;
			if (first == null)
				first = t.gameObject;
		}
		if (first == null)
			Console.WriteLine("host: no active object named " + name);
		return first;
	}
}
