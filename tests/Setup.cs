using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The engine stand-in and GameData are global state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Setup
{
	/// <summary>Saved progress goes to a fresh folder, set before GameData is first touched.</summary>
	[ModuleInitializer]
	internal static void Init()
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Path.GetRandomFileName());
		Engine.output = null;
	}
}
