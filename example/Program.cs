using System;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: does Unity's part and no more. Arguments: [scene name] [seconds]; with none it plays
/// the first scene until the game quits. "--pack" makes the table pack (the build runs it).
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0 && args[0] == "--pack")
		{
			GameHost.MakePack();
			return;
		}
		string scene = args.Length > 0 ? args[0] : null;
		float seconds = args.Length > 1 ? float.Parse(args[1]) : float.MaxValue;
		GameHost.Start(scene);
		DateTime end = seconds < float.MaxValue ? DateTime.Now.AddSeconds(seconds) : DateTime.MaxValue;
		while (!EngineHost.QuitRequested && DateTime.Now < end)
		{
			EngineHost.Frame();
			Thread.Sleep(1000 / Math.Max(Application.targetFrameRate, 1));
		}
		EngineHost.Quit();
	}
}
