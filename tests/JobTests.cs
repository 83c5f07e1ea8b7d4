/*
 * Runs each part of the game as a player would and checks what it shows: the loading and intro
 * screens, music, menu, language, throwing and scoring darts, clearing levels, tries, pausing, the
 * score tables, the frame-rate label, the visual effects and the helper classes. Each test gets
 * from Play a reset Host, freshly registered scenes, its own empty PlayerPrefs file and a captured
 * console log. It then moves time on with Host.Step and Host.Run, acts through Program.Press,
 * Host.Click, GameEventManager triggers or fields set directly, and checks labels, the loaded
 * scene name and the Printed log.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Button = GameButtons.ButtonType;

/// <summary>One test a job of ../shared/JOBS.md, in its order.</summary>
public class JobTests : Play {

	[Fact]
	public void LoadScreenShowsProgressThenLoadsLogo() {
		Load("Load");
		UISlider slider = Program.Find<UISlider>();
		Host.Step();
		Assert.Equal(1f, slider.sliderValue);
		Assert.False(slider.gameObject.active);
		Assert.Equal("Enjoy the Game!", Text("Percentage"));
		// The scene still reads Load at 1.9 s and Logo by 2.1 s, so the switch to Logo must fall
		// inside that window.
		Host.Run(1.9f);
		Assert.Equal("Load", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Logo", Application.loadedLevelName);
	}

	[Fact]
	public void IntroShowsItsScreensThenLoadsMenuKeepingGameMusic() {
		Load("Logo");
		Renderer cover = Program.Find<TweenColor>().renderer;
		// At 2 s the cover is part-way through a fade, so its alpha sits strictly between the
		// ends, not at 0 or 1.
		Host.Run(2f);
		Assert.InRange(cover.material.color.a, 0.1f, 0.9f);
		Assert.Contains("play Logo Music on Logo Music", Printed);
		// After 5.1 s in total the first studio screen exists. After 14.3 s the cover is fading
		// again and the game music has started. After 15.3 s the Menu scene is loaded.
		Host.Run(3.1f);
		Assert.NotNull(Find<Transform>("Studio Screen 1"));
		Host.Run(9.2f);
		Assert.InRange(cover.material.color.a, 0.1f, 0.9f);
		Assert.Contains("play Game Music on Game Music, volume 1.0, looping", Printed);
		Host.Run(1f);
		Assert.Equal("Menu", Application.loadedLevelName);
		// Game Music must still be playing after the scene change to Menu, so its source is kept
		// across the level load.
		Assert.True(Find<AudioSource>("Game Music").isPlaying);
	}

	[Fact]
	public void MusicAndSoundsPlay() {
		Load("Logo");
		Host.Step();
		AudioSource music = Program.Find<MusicManager>().audio;
		Assert.Equal("Logo Music", music.clip.name);
		// About 7 s after the first step the same source has moved from the logo clip to the menu
		// clip, looping at volume 0.6.
		Host.Run(7f);
		Assert.Equal("Menu Music", music.clip.name);
		Assert.True(music.loop && music.isPlaying);
		Assert.Equal(0.6f, music.volume);
		// These events act on the music and sound sources that Program.Find returns, with no scene
		// load in between.
		GameEventManager.TriggerAudioStop();
		Assert.False(music.isPlaying);
		AudioClip clip = new AudioClip("Click", 1f);
		GameEventManager.TriggerAudioSoundPlay(clip, false);
		Assert.Same(clip, Program.Find<AudioManager>().audio.clip);
		Load("Menu");
		Host.Step();
		Assert.Contains("play Menu Sound on MenuSoundFX", Printed);
	}

	[Fact]
	public void MenuButtonsLoadTheirScenesAndOpenLinks() {
		Load("Logo");
		Load("Menu");
		// Each press is followed by 1.1 s, so every button's scene change has to land within just
		// over a second.
		Program.Press(Button.PLAY);
		Host.Run(1.1f);
		Assert.Equal("Game", Application.loadedLevelName);
		Load("Menu");
		Program.Press(Button.SCORES);
		Host.Run(1.1f);
		Assert.Equal("LeaderBoard", Application.loadedLevelName);
		Program.Press(Button.MENU);
		Host.Run(1.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
		// Printed holds the whole log since the test began, so a count of exactly four means each
		// link press opened one http URL and nothing earlier opened any.
		foreach (Button link in new[] { Button.URL_LANLAZA, Button.URL_JALDEVIA, Button.URL_PELVEBEX, Button.URL_IOS }) { Program.Press(link); }
		Assert.Equal(4, Printed.Split('\n').Count(line => line.StartsWith("open URL http")));
	}

	[Fact]
	public void ChosenLanguageBecomesCurrent() {
		Load("Logo");
		Load("Menu");
		Host.Step();
		UIPopupList list = Program.Find<UIPopupList>();
		Assert.Equal(new[] { "English", "Spanish" }, list.items);
		// Setting the popup's selection alone must switch the current language, with no step in
		// between.
		list.selection = "Spanish";
		Assert.Equal("Spanish", Localization.instance.currentLanguage);
	}

	[Fact]
	public void ClickThrowsOneDartPerDelayAndADartThatReachesNothingFalls() {
		StartGame();
		// The second click comes one step after the first, inside the throw delay, so only one
		// dart may exist afterwards.
		Host.Click(400f, 420f);
		Host.Step();
		Host.Click(400f, 420f);
		Host.Run(1f);
		Weapon stuck = Program.Find<Weapon>();
		Assert.Equal(1, Darts);
		Assert.Equal("Game Board", stuck.transform.parent.name);
		// The stuck dart projects back to the clicked screen height of 420, checked to one decimal
		// place.
		Assert.Equal(420f, Program.Find<Camera>().WorldToScreenPoint(stuck.transform.position).y, 1);

		Host.Click(400f, 475f);
		Host.Step();
		// Right after the throw at (400, 475), which is Target 1, its collider is turned off, so
		// this dart has nothing to reach.
		Find<BoxCollider>("Target 1").enabled = false;
		// The last Weapon in Host.Objects is taken as the dart just thrown.
		Weapon falling = Host.Objects.Select(go => go.GetComponent<Weapon>()).Last(w => w != null);
		Host.Run(0.2f);
		Assert.Null(falling.transform.parent);
		Assert.True(falling.GetComponent<Fall>().enabled);
	}

	[Fact]
	public void DartInTargetScoresOnceWithBonusText() {
		StartGame();
		// A hit at Target 1's centre on level 1 shows floating text "400" by 0.2 s. The HUD score
		// reaches 400 within 2 s more, and the target shrinks to 0.1.
		Host.Click(400f, 475f);
		Host.Run(0.2f);
		Assert.Equal("400", Program.Find<TextMesh>().text);
		Host.Run(2f);
		Assert.Equal("400", Text("Score"));
		Assert.Equal(0.1f, Find<Transform>("Target 1").localScale.x);
		// A second hit on the same target must leave the score at 400, so each target scores once.
		Throw(400f, 475f);
		Assert.Equal(400, GameManager.instance.playerScore);
	}

	[Fact]
	public void HittingEveryTargetClearsTheLevel() {
		GameBoard board = StartGame();
		// These four points are the four target positions that StartGame holds still.
		Throw(400f, 475f);
		Throw(575f, 300f);
		Throw(400f, 125f);
		Throw(225f, 300f);
		Assert.Equal("Level 1 Cleared!", Text("Message"));
		Assert.Equal("2", Text("Level"));
		// Clearing reverses the board's direction to -1 and drops every dart. After 1 s every
		// target is back at scale 2.5 and the board speed is negative.
		Assert.Equal(-1, board.direction);
		Assert.All(Host.Objects.Select(go => go.GetComponent<Weapon>()).Where(w => w != null), w => Assert.True(w.GetComponent<Fall>().enabled));
		Host.Run(1f);
		Assert.All(board.targets, t => Assert.Equal(2.5f, t.localScale.x));
		Assert.True(board.speed < 0f);
	}

	[Fact]
	public void HittingTheVictimCostsATryAndHurtsTheFace() {
		StartGame();
		// (400, 300) is the victim, so one hit brings the tries label to 13.
		Throw(400f, 300f);
		Assert.Equal("13", Text("Tries"));
		Animation face = Find<Animation>("Victim");
		Assert.True(face["Hurt1"].enabled || face["Hurt2"].enabled);
		Assert.Contains("play Ouch", Printed);
	}

	[Fact]
	public void LastTryEndsTheGameInHighScores() {
		GameBoard board = StartGame();
		// With one try left, a single hit on the victim reaches zero tries and ends the game.
		GameManager.instance.playerTries = 1;
		Throw(400f, 300f);
		Assert.Equal("Game Over!", Text("Message"));
		Assert.True(Find<Animation>("Victim")["Laugh"].enabled);
		Host.Run(3f);
		// After 3 s the board's rotation w differs from identity to two decimals, so the board has
		// turned. HighScores loads by 6.2 s.
		Assert.NotEqual(Quaternion.identity.w, board.transform.rotation.w, 2);
		Host.Run(3.2f);
		Assert.Equal("HighScores", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeAndThrowing() {
		GameBoard board = StartGame();
		// PauseGame toggles: the first call sets timeScale to 0 and shows the message, and the
		// second sets it back to 1.
		board.PauseGame();
		Host.Step();
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("Game Paused", Text("Message"));
		board.PauseGame();
		Assert.Equal(1f, Time.timeScale);
		// The PAUSE button pauses again, so this click makes no dart. The unpause event plus 1 s
		// lets the next throw through.
		Program.Press(Button.PAUSE);
		Throw(400f, 420f);
		Assert.Equal(0, Darts);
		GameEventManager.TriggerGameUnPause();
		Host.Run(1f);
		Throw(400f, 420f);
		Assert.Equal(1, Darts);
	}

	[Fact]
	public void TypedNameIsSavedAndTheLeaderBoardLoads() {
		Load("Logo");
		// The typed name appears upper-cased in the top row of the LeaderBoard scene that follows.
		Submit("alice", 500);
		Assert.Equal("LeaderBoard", Application.loadedLevelName);
		Assert.Equal("ALICE", Text("Name 1"));
		Assert.Equal("500", Text("Score 1"));
	}

	[Fact]
	public void LeaderBoardShowsTheTableAndResets() {
		// The prefs key index starts at 0 while the labels start at 1, so slot name0/score0 shows
		// as row 1, and empty rows read "---".
		PlayerPrefs.SetString("name0", "BOB");
		PlayerPrefs.SetInt("score0", 300);
		Load("Logo");
		Load("LeaderBoard");
		Assert.Equal("BOB", Text("Name 1"));
		Assert.Equal("300", Text("Score 1"));
		Assert.Equal("---", Text("Name 2"));
		// Reset fills every row with DEFAULT and 100, in the labels and in PlayerPrefs alike.
		Program.Press(Button.SCORESRESET);
		Assert.Equal("DEFAULT", Text("Name 1"));
		Assert.Equal("100", Text("Score 8"));
		Assert.Equal(100, PlayerPrefs.GetInt("score0"));
	}

	[Fact]
	public void FpsTextShowsTheFrameRate() {
		StartGame();
		// The test expects the host's frames to read as exactly 50 per second.
		Assert.Equal("FPS: 50.0", Find<GUIText>("FPS").text);
	}

	[Fact]
	public void EffectsMoveFadeFallAndGo() {
		// The move target lies sqrt(14), about 3.74 units, away. At 5 units per second it is
		// reached well inside the 3.5 s run.
		Move move = new GameObject("Move").AddComponent<Move>();
		move.targetPos = new Vector3(2f, 1f, 3f);
		move.moveSpeed = 5f;
		DestroyAfterSeconds gone = new GameObject("Gone").AddComponent<DestroyAfterSeconds>();
		Renderer goneRenderer = gone.gameObject.AddComponent<MeshRenderer>();
		gone.aliveTime = 1f;
		FadeOut fade = new GameObject("Fade").AddComponent<FadeOut>();
		fade.gameObject.AddComponent<MeshRenderer>();
		Fall fall = new GameObject("Fall").AddComponent<Fall>();
		// At 0.5 s the timed object's renderer is already off, the fade is near half alpha and
		// slightly raised, and the faller has gone down and back in y and z.
		Host.Run(0.5f);
		Assert.False(goneRenderer.enabled);
		Assert.InRange(fade.renderer.material.color.a, 0.4f, 0.6f);
		Assert.InRange(fade.transform.position.y, 0.005f, 0.0101f);
		Assert.True(fall.transform.position.y < 0f && fall.transform.position.z < 0f);
		Host.Run(3f);
		Assert.Equal(new Vector3(2f, 1f, 3f), move.transform.position);
		// These compare equal to null once destroyed, through Unity's overloaded == on destroyed
		// objects.
		Assert.True(gone == null && fade == null && fall == null);
	}

	[Fact]
	public void HelpersSortShuffleCountTweenAndKeepBools() {
		List<Transform> transforms = new[] { "b", "A", "c" }.Select(n => new GameObject(n).transform).ToList();
		// SortTransformsList returns the same list instance, sorted in place.
		Assert.Same(transforms, ArrayHelper.SortTransformsList(transforms));
		Assert.Equal(new[] { "A", "b", "c" }, transforms.Select(t => t.name));
		List<Texture2D> textures = new[] { "y", "X" }.Select(n => new Texture2D(1, 1) { name = n }).ToList();
		Assert.Equal(new[] { "X", "y" }, ArrayHelper.SortTexturesList(textures).Select(t => t.name));
		ArrayList list = new ArrayList { transforms[2], transforms[0] };
		Assert.Equal("A", ((Transform)ArrayHelper.SortTransformsArrayList(list)[0]).name);
		// Sorting the shuffled result must give back 0 to 9, so the shuffle keeps every element
		// once.
		Assert.Equal(Enumerable.Range(0, 10), ArrayHelper.ShuffleArray(Enumerable.Range(0, 10).ToArray()).OrderBy(i => i));
		Assert.Equal(2, ArrayHelper.SumBoolArray(new[] { true, false, true }));

		GameObject widget = new GameObject("Widget");
		widget.AddComponent<MeshRenderer>();
		widget.AddComponent<TweenColor>();
		widget.AddComponent<TweenPosition>();
		widget.AddComponent<TweenScale>();
		widget.AddComponent<UILabel>();
		// Checked at 0.5 s and 1 s, these are linear tweens. Alpha 1 to 0.5 reads 0.75 halfway,
		// position (0, 0) to (10, 20) reads (5, 10) halfway, and scale ends at (2, 3). z stays at
		// -1 throughout.
		NGUIHelper.OnUITweenAlpha(widget, 1f, 1f, 0.5f);
		NGUIHelper.OnUITweenPosition(widget, 1f, new Vector2(0f, 0f), new Vector2(10f, 20f));
		NGUIHelper.OnUITweenScale(widget, 0f, new Vector2(1f, 1f), new Vector2(2f, 3f));
		NGUIHelper.OnUILabelSetText(widget, "A");
		Host.Run(0.5f);
		Assert.Equal(new Vector3(5f, 10f, -1f), widget.transform.localPosition);
		Assert.Equal(0.75f, widget.GetComponent<Renderer>().material.color.a, 3);
		Host.Run(0.5f);
		Assert.Equal(new Vector3(10f, 20f, -1f), widget.transform.localPosition);
		Assert.Equal(new Vector3(2f, 3f, -1f), widget.transform.localScale);
		Assert.Equal(0.5f, widget.GetComponent<Renderer>().material.color.a, 3);
		Assert.Equal("A", widget.GetComponent<UILabel>().text);

		// A key never set reads false, unless a default of true is passed.
		PlayerPrefsX.SetBool("sound", true);
		Assert.True(PlayerPrefsX.GetBool("sound"));
		Assert.False(PlayerPrefsX.GetBool("missing"));
		Assert.True(PlayerPrefsX.GetBool("missing", true));
	}
}
