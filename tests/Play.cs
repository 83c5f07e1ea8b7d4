using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine stand-in afresh with the example's scenes and an empty PlayerPrefs
/// file, and drives it as the example does.
/// </summary>
public abstract class Play : IDisposable {
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected Play() {
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt"));
		Host.Reset();
		Scenes.Register();
		Console.SetOut(output);
	}

	public void Dispose() { Console.SetOut(console); }

	/// <summary>What the stand-in printed: scenes loaded, clips played, URLs opened.</summary>
	protected string Printed { get { return output.ToString(); } }

	protected static void Load(string scene) {
		Application.LoadLevel(scene);
		Host.Step();
	}

	protected static T Find<T>(string name = null) where T : Component {
		return Host.Objects.Where(go => name == null || go.name == name).Select(go => go.GetComponent<T>()).First(c => c != null);
	}

	protected static string Text(string name) { return Find<UILabel>(name).text; }
}
