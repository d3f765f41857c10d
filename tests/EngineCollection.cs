using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The engine and the managers are static: the tests that use them run one at a time, apart from the others.
[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection
{
}

static class TestRun
{
	// The game's files (its log, opened for this process alone) apart from other test runs on the machine.
	[ModuleInitializer]
	internal static void Init()
	{
		GameHost.PersistentDataPath = EngineHost.PersistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
	}
}
