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

	protected static T Find<T>(string name) where T : Component {
		return Host.Objects.Single(go => go.name == name).GetComponent<T>();
	}

	protected static string Text(string name) { return Find<UILabel>(name).text; }

	protected static int Darts { get { return Host.Objects.Count(go => go.name == "Dart(Clone)"); } }

	/// <summary>The Game scene after the intro's GameManager, with the board held still so that the
	/// targets stay at (400, 475), (575, 300), (400, 125), (225, 300) and the victim at (400, 300).</summary>
	protected static GameBoard StartGame() {
		Load("Logo");
		Load("Game");
		Host.Step();
		GameBoard board = Program.Find<GameBoard>();
		board.speedTarget = 0f;
		Host.Run(1.8f);
		return board;
	}

	/// <summary>The HighScores scene after a game that scored score, and name typed there.</summary>
	protected static void Submit(string name, int score) {
		Load("HighScores");
		GameManager.instance.playerScore = score;
		Host.Step();
		HighScoreScript highScores = Program.Find<HighScoreScript>();
		highScores.input.text = name;
		highScores.OnSubmit();
		Host.Step();
	}

	/// <summary>A click, then a second for the dart to land and the throw delay to pass.</summary>
	protected static void Throw(float x, float y) {
		Host.Click(x, y);
		Host.Run(1f);
	}
}
