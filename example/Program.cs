// The host's part of what Unity does for the game: it starts the scenes,
// sets each frame's input from a line of standard input and runs the loop.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] a_args)
	{
		string scene = "Splash";
		string prefs = null;
		// Arguments are read as flag and value pairs, so "--scene Level3 --prefs p" sets both; an
		// unknown flag is skipped together with its value, and a flag with nothing after it is
		// ignored.
		for(int i = 0; i + 1 < a_args.Length; i += 2)
		{
			if(a_args[i] == "--scene")
			{
				scene = a_args[i + 1];
			}
			else if(a_args[i] == "--platform")
			{
				Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), a_args[i + 1]);
			}
			else if(a_args[i] == "--prefs")
			{
				prefs = a_args[i + 1];
			}
		}
		
		// Prefs are opened before the first scene starts, because scripts read PlayerPrefs in
		// Awake and Start.
		PlayerPrefs.Open(prefs);
		Start(scene);
		
		string line;
		while(!Engine.m_quit && (line = Console.ReadLine()) != null)
		{
			Play(line);
			// The position is printed after each input line, but only while an object tagged
			// PlayerScript exists, as in a level and not on the splash.
			GameObject player = GameObject.FindWithTag("PlayerScript");
			if(player)
			{
				Console.WriteLine("player " + player.transform.position);
			}
		}
	}
	
	// A named hub or level starts behind the splash, as if reached from it
	public static void Start(string a_scene)
	{
		Engine.m_sceneBuilder = Scenes.Build;
		if(a_scene != "MainMenu" && !a_scene.StartsWith("Level"))
		{
			Engine.Start(a_scene);
			return;
		}
		Engine.Start("Splash");
		// One empty frame lets the splash objects start, so the ConstantObj exists before SetLevel
		// and the load; "Level12" gives SetLevel(12).
		Play("");
		if(a_scene.StartsWith("Level"))
		{
			GameObject.FindWithTag("ConstantObj").GetComponent<ConstantObj>().SetLevel(int.Parse(a_scene.Substring(5)));
		}
		Application.LoadLevel(a_scene);
		Play("");
	}
	
	// one line of input: a leading number repeats it, each a frame
	public static void Play(string a_line)
	{
		string[] words = a_line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		int repeat = 1;
		// TryParse sets repeat to 0 when the first word is not a number, so the else branch puts
		// back 1; "30 right" runs 30 frames holding right, and "0 right" runs none.
		if(words.Length > 0 && int.TryParse(words[0], out repeat))
		{
			words = words[1..];
		}
		else
		{
			repeat = 1;
		}
		for(int i = 0; i < repeat && !Engine.m_quit; i++)
		{
			// SetInput clears and refills all input on every frame, so each repeated frame gets
			// the same input, with a tap in phase Began again.
			SetInput(words);
			Engine.Frame();
		}
	}
	
	static void SetInput(string[] a_words)
	{
		Input.m_axes.Clear();
		Input.m_keys.Clear();
		Input.m_touches.Clear();
		Input.m_mouseDown = false;
		Input.acceleration = Vector3.zero;
		foreach(string word in a_words)
		{
			// "click:100,200" splits into parts click and 100,200, then xy 100 and 200; a key,
			// click, tap or tilt word without its value after the colon throws.
			string[] parts = word.Split(':');
			string[] xy = parts.Length > 1 ? parts[1].Split(',') : new string[0];
			if(word == "right" || word == "left")
			{
				// When words conflict the later one wins, so "left right" sets Horizontal to 1.
				Input.m_axes["Horizontal"] = word == "right" ? 1.0f : -1.0f;
			}
			else if(word == "up")
			{
				Input.m_axes["Vertical"] = 1.0f;
			}
			else if(parts[0] == "key")
			{
				Input.m_keys.Add(parts[1]);
			}
			else if(parts[0] == "click")
			{
				Input.mousePosition = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0.0f);
				Input.m_mouseDown = true;
			}
			else if(parts[0] == "tap")
			{
				Touch touch = new Touch();
				touch.position = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
				touch.phase = TouchPhase.Began;
				Input.m_touches.Add(touch);
			}
			else if(parts[0] == "tilt")
			{
				Input.acceleration = new Vector3(0.0f, float.Parse(parts[1], CultureInfo.InvariantCulture), 0.0f);
			}
		}
	}
}
