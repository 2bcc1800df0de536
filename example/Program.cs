using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the host's part. With no argument it loads the first scene as the engine
/// does; with an opponent it goes straight to a game. Each line of standard input is one thing a
/// user does; after it the game runs until it waits again, and what changed on the screen is printed.
/// </summary>
public static class Program
{
	static string scene, board;
	static Dictionary<TMP_Text, string> shown = new Dictionary<TMP_Text, string>();
	static readonly Dictionary<Button, bool> interactable = new Dictionary<Button, bool>();
	static readonly List<string> drawn = new List<string>();
	static int notifications;
	static TheRexmaster2000 ended;

	public static void Main(string[] args)
	{
		int seed = Environment.TickCount;
		if (args.Length > 0)
			Scenes.Start(seed).StartNewGame(args[0]);
		else
		{
			Host.Reset(seed);
			Scenes.RegisterAll();
			SceneManager.LoadScene("0 Vanity Cards");
		}
		Settle();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string message = Do(line.Trim());
			if (message != null) Console.WriteLine(message);
			else Settle();
		}
	}

	/// <summary>What the user does on one line; a message when it names nothing that is there.</summary>
	static string Do(string line)
	{
		string[] words = line.Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : null;
		float number = 0f;
		bool numeric = rest != null && float.TryParse(rest.Split(' ')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		if (line == "click")
			Host.Click(null);
		else if (words[0] == "hover")
		{
			GameObject target = rest == null ? null : GameObject.Find(rest);
			if (rest != null && target == null) return "No object named '" + rest + "'.";
			Host.PointAt(target);
		}
		else if (words[0] == "wait" && numeric)
		{
			float end = Time.time + number;
			Run(() => Time.time < end);
		}
		else if (words[0] == "scroll" && numeric)
		{
			Host.SetAxis("Mouse ScrollWheel", number);
			Run(() => false);
			Host.SetAxis("Mouse ScrollWheel", 0f);
		}
		else if (words[0] == "drag" && numeric && rest.Split(' ').Length == 2 && float.TryParse(rest.Split(' ')[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
		{
			Host.SetAxis("Mouse X", number);
			Host.SetAxis("Mouse Y", y);
			Host.MouseDown(1);
			float end = Time.time + 1f;
			Run(() => Time.time < end);
			Host.SetAxis("Mouse X", 0f);
			Host.SetAxis("Mouse Y", 0f);
			Host.MouseUp(1);
		}
		else if (words[0].Contains('.'))
			return Call(words[0].Split('.', 2), rest);
		else if (GameObject.Find(line) != null)
			Host.Click(GameObject.Find(line));
		else
		{
			List<KeyCode> keys = new List<KeyCode>();
			foreach (string name in line.Split('+'))
			{
				string key = name == "alt" ? "LeftAlt" : name == "shift" ? "LeftShift" : name;
				if (!Enum.TryParse(key, true, out KeyCode code) || int.TryParse(key, out _)) return "No object or key named '" + line + "'.";
				keys.Add(code);
			}
			foreach (KeyCode key in keys) Host.Press(key);
			Run(() => false);
			foreach (KeyCode key in keys) Host.Release(key);
		}
		return null;
	}

	/// <summary>A button's On Click (a public method of the live component, with its argument) or typing into a field.</summary>
	static string Call(string[] names, string argument)
	{
		Type type = typeof(Globals).Assembly.GetTypes().Concat(typeof(Host).Assembly.GetTypes())
			.FirstOrDefault(t => t.Name == names[0] && typeof(Component).IsAssignableFrom(t));
		Component component = type == null ? null : Host.Components(type).FirstOrDefault();
		if (component == null) return "No component " + names[0] + ".";
		FieldInfo field = type.GetField(names[1]);
		MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == names[1] && m.GetParameters().Length == (argument == null ? 0 : 1));
		if (field == null && method == null) return "No member " + names[0] + "." + names[1] + (argument == null ? "" : " taking '" + argument + "'") + ".";
		Type wanted = field != null ? field.FieldType : argument == null ? null : method.GetParameters()[0].ParameterType;
		object value = null;
		try
		{
			if (wanted != null) value = Convert.ChangeType(argument ?? "", wanted, CultureInfo.InvariantCulture);
		}
		catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
		{
			return "'" + argument + "' does not convert to " + wanted.Name + ".";
		}
		if (field != null)
			field.SetValue(component, value);
		else if (method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, wanted == null ? null : new[] { value }, null) is IEnumerator routine)
			((MonoBehaviour)component).StartCoroutine(routine);
		return null;
	}

	/// <summary>
	/// Frames while the condition holds (one at least, and one more after a scene loads, so that its
	/// Start methods run), watching the scene, the board (again for each new scene) and the GUI
	/// labels drawn.
	/// </summary>
	static void Run(Func<bool> more)
	{
		bool loaded;
		do
		{
			Host.Frame();
			drawn.AddRange(Host.guiLabels.Except(drawn).ToList());
			loaded = Host.scene != scene && Host.scene != null;
			if (loaded)
			{
				Console.WriteLine("Scene: " + (scene = Host.scene));
				board = null;
			}
			TheRexmaster2000 rex = TheRexmaster2000.instance;
			string now = rex != null ? Board(rex) : null;
			if (now != null && now != board) Console.WriteLine(board = now);
		} while (!Host.quit && (loaded || more()));
	}

	/// <summary>
	/// Runs until the game waits for input again (at the table, until the side to play may click or
	/// the game-over modal opens; elsewhere three seconds), then prints the texts that changed (a
	/// text under an object scaled to zero does not show, and one that stops showing is forgotten),
	/// the GUI labels drawn, new notifications, the buttons whose interactable state changed and the
	/// result at game over.
	/// </summary>
	static void Settle()
	{
		float start = Time.time;
		Run(() =>
		{
			TheRexmaster2000 rex = TheRexmaster2000.instance;
			if (rex == null) return Time.time < start + 3f;
			return Time.time < start + 120f && !(Scenes.Idle() && (!rex.gameOver || rex.endingType != null && !Closed(rex.modalGameOver.transform)));
		});
		Dictionary<TMP_Text, string> showing = new Dictionary<TMP_Text, string>();
		foreach (TMP_Text text in Host.Components(typeof(TMP_Text)).Cast<TMP_Text>().ToList())
		{
			if (!text.isActiveAndEnabled || text.color.a <= 0f || string.IsNullOrEmpty(text.text) || Closed(text.transform)) continue;
			showing[text] = text.text;
			if (text.text != shown.GetValueOrDefault(text)) Console.WriteLine(text.name + ": " + text.text.Replace("\n", "\\n"));
		}
		shown = showing;
		foreach (string label in drawn) Console.WriteLine("GUI: " + label);
		drawn.Clear();
		GameJolt.UI.Manager ui = Host.Components(typeof(GameJolt.UI.Manager)).Cast<GameJolt.UI.Manager>().FirstOrDefault();
		for (; ui != null && notifications < ui.notifications.Count; notifications++) Console.WriteLine(ui.notifications[notifications]);
		foreach (Button button in Host.Components(typeof(Button)).Cast<Button>().ToList())
		{
			if (!button.gameObject.activeInHierarchy || button.interactable == interactable.GetValueOrDefault(button, true)) continue;
			interactable[button] = button.interactable;
			Console.WriteLine(button.name + ": " + (button.interactable ? "interactable" : "not interactable"));
		}
		TheRexmaster2000 table = TheRexmaster2000.instance;
		if (table != null && table.endingType != null && table != ended) Console.WriteLine("Game over: " + (ended = table).endingType);
	}

	/// <summary>True under an object scaled to zero, as a closed modal is.</summary>
	static bool Closed(Transform transform)
	{
		for (; transform != null; transform = transform.parent)
			if (transform.localScale.x == 0f || transform.localScale.y == 0f) return true;
		return false;
	}

	/// <summary>Row 5 (red's side) on top; upper case gold, lower case red.</summary>
	public static string Board(TheRexmaster2000 rex)
	{
		string[] positions = { rex.goldGuardLpos, rex.goldPriestLpos, rex.goldKingpos, rex.goldPriestRpos, rex.goldGuardRpos,
			rex.redGuardLpos, rex.redPriestLpos, rex.redKingpos, rex.redPriestRpos, rex.redGuardRpos };
		StringBuilder text = new StringBuilder();
		for (int row = 5; row >= 1; row--)
		{
			text.Append(row).Append(' ');
			foreach (char column in "ABCDE")
			{
				int i = Array.IndexOf(positions, column + row.ToString());
				text.Append(i < 0 ? '.' : "GPKPGgpkpg"[i]);
			}
			text.Append('\n');
		}
		return text.Append("  ABCDE").ToString();
	}
}
