// Stand-in for UnityEngine (Unity 3): input, screen, application, GUI,
// PlayerPrefs and the device, as the host sets them; what a player would
// see is told on the console.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	// set by the host each frame
	public static class Input
	{
		public static Dictionary<string, float> m_axes = new Dictionary<string, float>();
		public static HashSet<string> m_keys = new HashSet<string>();
		public static bool m_mouseDown = false;
		public static List<Touch> m_touches = new List<Touch>();
		public static Vector3 mousePosition = Vector3.zero;
		public static Vector3 acceleration = Vector3.zero;
		internal static HashSet<string> s_keysBefore = new HashSet<string>();
		
		public static float GetAxis(string a_name)
		{
			float value;
			// An axis that was never set gives 0 in this stub, unlike Unity, which throws an
			// ArgumentException for an axis not set up in the input manager.
			m_axes.TryGetValue(a_name, out value);
			return value;
		}
		
		public static bool GetKey(KeyCode a_key)
		{
			return m_keys.Contains(a_key.ToString().ToLower());
		}
		
		// held now and not in the frame before
		public static bool GetKeyDown(string a_name)
		{
			return m_keys.Contains(a_name) && !s_keysBefore.Contains(a_name);
		}
		
		public static bool GetKeyDown(KeyCode a_key)
		{
			return GetKeyDown(a_key.ToString().ToLower());
		}
		
		public static bool GetMouseButton(int a_button)
		{
			// Any button other than 0 is always false in this stub, unlike Unity, which also
			// reports the right and middle buttons.
			return a_button == 0 && m_mouseDown;
		}
		
		public static bool GetMouseButtonDown(int a_button)
		{
			// This stub gives true in every frame the button is held, unlike Unity, which gives
			// true only in the frame it was pressed.
			return a_button == 0 && m_mouseDown;
		}
		
		public static int touchCount { get { return m_touches.Count; } }
		
		public static Touch GetTouch(int a_index)
		{
			return m_touches[a_index];
		}
	}
	
	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool fullScreen = false;
	}
	
	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		OSXWebPlayer,
		OSXDashboardPlayer,
		WindowsWebPlayer,
		WindowsEditor,
		IPhonePlayer,
		Android
	}
	
	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static string loadedLevelName = string.Empty;
		
		// loads at the end of the frame
		public static void LoadLevel(string a_name)
		{
			Engine.s_levelToLoad = a_name;
		}
		
		public static void OpenURL(string a_url)
		{
			// This stub only writes the address to the console, unlike Unity, which opens it in a
			// browser.
			Console.WriteLine("[url] " + a_url);
		}
		
		public static void Quit()
		{
			Console.WriteLine("[quit]");
			Engine.m_quit = true;
		}
	}
	
	public static class Debug
	{
		public static void Log(object a_message)
		{
			Console.WriteLine(a_message);
		}
	}
	
	// a button is hit by a click inside it; GUI y counts from the top
	public static class GUI
	{
		public static GUISkin skin;
		
		internal static HashSet<string> s_shown = new HashSet<string>();
		
		public static bool Button(Rect a_rect, string a_text)
		{
			Label(a_rect, a_text);
			Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Input.GetMouseButtonDown(0) && a_rect.Contains(mouse);
		}
		
		// each caption is told once a scene
		public static void Label(Rect a_rect, string a_text)
		{
			if(a_text != string.Empty && s_shown.Add(a_text))
			{
				Console.WriteLine("[gui] " + a_text);
			}
		}
		
		/// <summary>
		/// The empty body draws nothing, unlike Unity, which draws the texture into the rectangle.
		/// </summary>
		public static void DrawTexture(Rect a_rect, Texture a_texture)
		{
		}
	}
	
	// kept in the file the host names, else in memory
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_values = new Dictionary<string, object>();
		static string s_file;
		
		public static void Open(string a_file)
		{
			s_file = a_file;
			s_values.Clear();
			if(a_file == null || !File.Exists(a_file))
			{
				return;
			}
			foreach(string line in File.ReadAllLines(a_file))
			{
				string[] parts = line.Split('\t');
				if(parts.Length == 3)
				{
					s_values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : (parts[1] == "float" ? (object)float.Parse(parts[2], CultureInfo.InvariantCulture) : parts[2]);
				}
			}
		}
		
		static void Save()
		{
			if(s_file == null)
			{
				return;
			}
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, object> pair in s_values)
			{
				string type = pair.Value is int ? "int" : (pair.Value is float ? "float" : "string");
				lines.Add(pair.Key + "\t" + type + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			}
			File.WriteAllLines(s_file, lines);
		}
		
		static T Get<T>(string a_key, T a_default)
		{
			object value;
			return s_values.TryGetValue(a_key, out value) && value is T ? (T)value : a_default;
		}
		
		static void Set(string a_key, object a_value)
		{
			s_values[a_key] = a_value;
			Save();
		}
		
		public static bool HasKey(string a_key) { return s_values.ContainsKey(a_key); }
		public static int GetInt(string a_key) { return Get(a_key, 0); }
		public static float GetFloat(string a_key) { return Get(a_key, 0.0f); }
		public static string GetString(string a_key) { return Get(a_key, string.Empty); }
		public static void SetInt(string a_key, int a_value) { Set(a_key, a_value); }
		public static void SetFloat(string a_key, float a_value) { Set(a_key, a_value); }
		public static void SetString(string a_key, string a_value) { Set(a_key, a_value); }
		
		public static void DeleteKey(string a_key)
		{
			s_values.Remove(a_key);
			Save();
		}
		
		public static void DeleteAll()
		{
			s_values.Clear();
			Save();
		}
	}
	
	// device values the host may set
	public static class SystemInfo
	{
		public static string deviceModel = "Stand-in device";
	}
	
	public enum iPhoneNetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}
	
	public enum iPhoneScreenOrientation
	{
		Unknown,
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		LandscapeRight
	}
	
	public enum iPhoneGeneration
	{
		Unknown,
		iPhone,
		iPhone3G,
		iPhone3GS,
		iPhone4
	}
	
	public static class iPhoneSettings
	{
		// the same from run to run on this machine
		public static string uniqueIdentifier = Environment.MachineName;
		public static iPhoneNetworkReachability internetReachability = iPhoneNetworkReachability.ReachableViaLocalAreaNetwork;
		public static iPhoneScreenOrientation screenOrientation = iPhoneScreenOrientation.LandscapeLeft;
		public static iPhoneGeneration generation = iPhoneGeneration.Unknown;
	}
	
	public static class iPhoneKeyboard
	{
		public static bool autorotateToPortrait = true;
		public static bool autorotateToPortraitUpsideDown = true;
		public static bool autorotateToLandscapeRight = true;
		public static bool autorotateToLandscapeLeft = true;
	}
	
	public class WWWForm
	{
		internal List<string> m_fields = new List<string>();
		
		public void AddField(string a_name, string a_value)
		{
			m_fields.Add(a_name + "=" + Uri.EscapeDataString(a_value));
		}
	}
	
	// the score server is not rebuilt: the request is shown, nothing is sent
	public class WWW
	{
		public string error = null;
		
		public WWW(string a_url, WWWForm a_form)
		{
			Console.WriteLine("[www] POST " + a_url + " " + string.Join("&", a_form.m_fields));
		}
	}
}
