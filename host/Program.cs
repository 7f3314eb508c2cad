using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Console host playing Unity's part: loads "Menus", then runs one command a line from standard
/// input, with frames between them.
/// </summary>
public static class Program
{
	public const string PREFS_FILE = "playerprefs.txt";

	public static void Main()
	{
		Start(PREFS_FILE);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (FormatException)
			{
				Console.WriteLine("not a number: " + line);
			}
		}
		PlayerPrefs.Save();
	}

	public static void Start(string prefsFile)
	{
		PlayerPrefs.path = prefsFile;
		Scenes.Register();
		Engine.LoadLevel("Menus");
		Engine.Frame();
	}

	public static void Run(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		string command = words[0] + "/" + words.Length;
		string name = command == "drag/3" ? "Drag" : words.Length > 1 ? words[1] : "";
		GameObject target = GameObject.Find(name);
		KeyCode key;
		switch (command)
		{
		case "send/3":
		case "click/2":
		case "drag/3":
			if (target == null)
				Console.WriteLine("no such object: " + name);
			else if (command == "send/3")
				target.SendMessage(words[2]);
			else if (command == "drag/3")
				target.GetComponent<DragRecognizer>().Drag(new Vector2(Number(words[1]), Number(words[2])));
			else if (target.GetComponent<tk2dUIItem>() != null)
				target.GetComponent<tk2dUIItem>().SimulateClick();
			else
				Console.WriteLine("not a button: " + name);
			Engine.Frame();
			break;
		case "key/3" when Enum.TryParse(words[1], out key):
			Input.held.Add(key);
			Wait(Number(words[2]));
			Input.held.Remove(key);
			break;
		case "wait/2":
			Wait(Number(words[1]));
			break;
		case "show/1":
			Show();
			break;
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Wait(float seconds)
	{
		for (float time = 0f; time < seconds - 1e-4f; time += Time.deltaTime)
			Engine.Frame();
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + " at " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
		foreach (GameObject go in Engine.Active())
		{
			string line = "  " + go.name + " " + go.transform.position;
			if (go.GetComponent<TextMesh>() != null)
				line += " text \"" + go.GetComponent<TextMesh>().text + "\"";
			if (go.GetComponent<tk2dSprite>() != null)
				line += " sprite " + go.GetComponent<tk2dSprite>().spriteId;
			Console.WriteLine(line);
		}
		foreach (GUIBox box in GUI.boxes)
			Console.WriteLine("  GUI box \"" + box.text + "\"");
	}
}
