using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the host does, keeping what it shows for the checks
public static class Game
{
	static StringWriter s_out;
	
	// a new install at this scene
	public static void Start(string a_scene)
	{
		PlayerPrefs.Open(null);
		PlayerPrefs.DeleteAll();
		Billing.m_paidProducts.Clear();
		Application.platform = RuntimePlatform.WindowsPlayer;
		Screen.width = 1024;
		Screen.fullScreen = false;
		iPhoneSettings.internetReachability = iPhoneNetworkReachability.ReachableViaLocalAreaNetwork;
		iPhoneSettings.generation = iPhoneGeneration.Unknown;
		Restart(a_scene);
	}
	
	// the next run on the same PlayerPrefs; the scene is built, not yet started
	public static void Restart(string a_scene)
	{
		s_out = new StringWriter();
		Console.SetOut(s_out);
		Program.Start(a_scene);
	}
	
	public static void Play(string a_line)
	{
		Program.Play(a_line);
	}
	
	// until the player is back from the retry trigger at its spawn point
	public static void Land()
	{
		Play("46");
	}
	
	public static string Output { get { return s_out.ToString(); } }
	
	public static GameObject Player { get { return GameObject.FindWithTag("PlayerScript"); } }
	
	public static ConstantObj Constants { get { return GameObject.FindWithTag("ConstantObj").GetComponent<ConstantObj>(); } }
	
	public static void MovePlayer(float a_x, float a_y)
	{
		Player.transform.position = new Vector3(a_x, a_y, Player.transform.position.z);
		Player.rigidbody.velocity = Vector3.zero;
	}
	
	public static List<T> FindAll<T>() where T : Component
	{
		List<T> found = new List<T>();
		foreach(Component component in Engine.Components())
		{
			if(component is T)
			{
				found.Add((T)component);
			}
		}
		return found;
	}
	
	public static T Find<T>() where T : Component
	{
		List<T> found = FindAll<T>();
		return found.Count > 0 ? found[0] : null;
	}
	
	public static int Count(string a_text)
	{
		return Output.Split(a_text).Length - 1;
	}
}
