using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

// The game's files (its log, opened for this process alone) apart from other test runs on the machine.
// The engine tests' collection removes them when it ends: the test host is stopped without its exit events.
public sealed class TestRun : IDisposable
{
	static readonly string Folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);

	[ModuleInitializer]
	internal static void Init()
	{
		GameHost.PersistentDataPath = EngineHost.PersistentDataPath = Folder;
	}

	public void Dispose()
	{
		if (Directory.Exists(Folder))
			Directory.Delete(Folder, true);
	}
}
