using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

// The engine stand-in and GlobalVar are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Setup
{
	// PlayerPrefs of the tests go to a file of their own, not the start's.
	[ModuleInitializer]
	internal static void Init()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "GameTests-PlayerPrefs-" + Environment.ProcessId + ".txt"));
		// Host keeps GlobalVar's new-game values from before any test changes them.
		RuntimeHelpers.RunClassConstructor(typeof(Host).TypeHandle);
	}
}
