using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the Load scene, then reads one command a line from standard input
/// (wait S, click X Y, press TYPE, pause, type NAME, select LANGUAGE, show) until the input ends.
/// </summary>
public static class Program {

	public static T Find<T>() where T : Component {
		return Host.Objects.Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	public static void Main() {
		Scenes.Register();
		Application.LoadLevel("Load");
		Host.Step();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) { continue; }
			string rest = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0]) {
			case "wait":
				Host.Run(Number(rest));
				break;
			case "click":
				string[] xy = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				Host.Click(Number(xy[0]), Number(xy[1]));
				Host.Step();
				break;
			case "press":
				Press((GameButtons.ButtonType)Enum.Parse(typeof(GameButtons.ButtonType), rest, true));
				break;
			case "pause":
				Find<GameBoard>().PauseGame();
				break;
			case "type":
				HighScoreScript highScores = Find<HighScoreScript>();
				highScores.input.text = rest;
				highScores.OnSubmit();
				break;
			case "select":
				Find<UIPopupList>().selection = rest;
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
			}
		}
	}

	/// <summary>The messages that Unity and NGUI send a button that is pressed and released.</summary>
	public static void Press(GameButtons.ButtonType type) {
		GameObject button = Host.Objects.FirstOrDefault(go => go.GetComponent<GameButtons>() != null && go.GetComponent<GameButtons>().bType == type);
		if (button == null) {
			Console.WriteLine("no " + type + " button here");
			return;
		}
		button.SendMessage("OnMouseDown");
		button.SendMessage("OnPress", true);
		button.SendMessage("OnPress", false);
		button.SendMessage("OnClick");
		button.SendMessage("OnMouseUp");
	}

	/// <summary>The loaded scene, then each active object: name, screen position in pixels, text, playing clip.</summary>
	static void Show() {
		Console.WriteLine("scene " + Application.loadedLevelName);
		Camera camera = Find<Camera>();
		foreach (GameObject go in Host.Objects) {
			Vector3 p = camera != null ? camera.WorldToScreenPoint(go.transform.position) : go.transform.position + new Vector3(400f, 300f, 0f);
			string line = "  " + go.name + " (" + p.x.ToString("0", CultureInfo.InvariantCulture) + ", " + p.y.ToString("0", CultureInfo.InvariantCulture) + ")";
			UILabel label = go.GetComponent<UILabel>();
			UIInput input = go.GetComponent<UIInput>();
			TextMesh mesh = go.GetComponent<TextMesh>();
			GUIText guiText = go.GetComponent<GUIText>();
			string text = label != null ? label.text : input != null ? input.text : mesh != null ? mesh.text : guiText != null ? guiText.text : null;
			if (text != null) { line += " \"" + text + "\""; }
			Animation animation = go.GetComponent<Animation>();
			if (animation != null) {
				foreach (AnimationState state in animation) {
					if (state.enabled) { line += " [" + state.name + "]"; }
				}
			}
			Console.WriteLine(line);
		}
		if (Localization.instance != null) { Console.WriteLine("language " + Localization.instance.currentLanguage); }
	}
}
