/*
 * Checks the rules behind the game's features: where a new score lands in the eight-row table,
 * skipping the intro, clamping tries, the score tiers, clearing a level, the easing HUD score and
 * the throw delay. Each test builds on the helpers in Play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Play {

	[Fact]
	public void HighScoreTableKeepsTheBestEightWithTiesAboveAndNamesUpperCase() {
		// Seeds rows from 800 down to 100 in steps of 100. A new 500 then goes above the existing
		// 500, and the 100 drops off the end.
		for (int i = 0; i < 8; i++) {
			PlayerPrefs.SetString("name" + i, "P" + (i + 1));
			PlayerPrefs.SetInt("score" + i, 800 - 100 * i);
		}
		Load("Logo");
		Submit("neo", 500);
		string[] table = Enumerable.Range(0, 8).Select(i => PlayerPrefs.GetString("name" + i) + " " + PlayerPrefs.GetInt("score" + i)).ToArray();
		Assert.Equal(new[] { "P1 800", "P2 700", "P3 600", "NEO 500", "P4 500", "P5 400", "P6 300", "P7 200" }, table);
		// 50 is below the lowest kept score of 200, so the table stays unchanged.
		Submit("low", 50);
		Assert.Equal(table, Enumerable.Range(0, 8).Select(i => PlayerPrefs.GetString("name" + i) + " " + PlayerPrefs.GetInt("score" + i)));
	}

	[Fact]
	public void SkippingTheIntroLoadsTheMenu() {
		Load("Logo");
		GameManager.instance.skipLoadScreens = true;
		Host.Run(1.1f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void TriesStayWithin0To14AndTheGameEndsAtZero() {
		GameBoard board = StartGame();
		GameEventManager.TriggerGameRestart();
		// 14 is kept, but -20 clamps to 0, and reaching 0 sets resetGame.
		GameEventManager.TriggerGameTriesUpdate(14);
		Assert.Equal("14", Text("Tries"));
		Assert.Equal(14, GameManager.instance.playerTries);
		GameEventManager.TriggerGameTriesUpdate(-20);
		Assert.Equal(0, GameManager.instance.playerTries);
		Assert.Equal("0", Text("Tries"));
		Assert.True(board.resetGame);
	}

	[Fact]
	public void ScoreTiersAreBullseyeGreatAndGoodTimesTheLevel() {
		StartGame();
		// On level 2 each tier doubles. A centre hit adds 800, one 10 px off adds 400 (to 1200),
		// and one 20 px off adds 200 (to 1400).
		GameManager.instance.gameLevel = 2;
		Throw(400f, 475f);
		Assert.Equal(800, GameManager.instance.playerScore);
		Throw(585f, 300f);
		Assert.Equal(1200, GameManager.instance.playerScore);
		Throw(400f, 145f);
		Assert.Equal(1400, GameManager.instance.playerScore);
	}

	[Fact]
	public void LevelClearsOnlyWhenEveryTargetIsHitAndOnce() {
		StartGame();
		Throw(400f, 475f);
		Throw(575f, 300f);
		Throw(400f, 125f);
		// A repeat hit on a target already hit does not count, so the level changes only after the
		// fourth distinct target.
		Throw(400f, 475f);
		Assert.Equal("1", Text("Level"));
		Assert.Equal("", Text("Message"));
		Throw(225f, 300f);
		Host.Run(3f);
		Assert.Equal("2", Text("Level"));
		Assert.Equal(2, GameManager.instance.gameLevel);
	}

	[Fact]
	public void HudScoreEasesUpToTheExactTotal() {
		StartGame();
		// The label starts at 10 and eases to exactly 100 within 2 s. A further 250 then adds to
		// reach 350.
		GameEventManager.TriggerGameAnimateScore(100);
		Assert.Equal("10", Text("Score"));
		Host.Run(2f);
		Assert.Equal("100", Text("Score"));
		GameEventManager.TriggerGameAnimateScore(250);
		Host.Run(2f);
		Assert.Equal("350", Text("Score"));
	}

	[Fact]
	public void ThrowWaitsForTheDelayAndNotOverAButton() {
		StartGame();
		Host.Click(400f, 420f);
		Host.Step();
		// The second click comes only 0.5 s after the first and is refused. The
		// pointer-over-button flag also blocks a throw, and 0.8 s later a click throws again.
		Host.Run(0.5f);
		Host.Click(400f, 420f);
		Host.Step();
		Assert.Equal(1, Darts);
		Host.Run(1f);
		MouseControl.fingerOverButton = true;
		Host.Click(400f, 420f);
		Host.Step();
		MouseControl.fingerOverButton = false;
		Assert.Equal(1, Darts);
		Host.Run(0.8f);
		Host.Click(400f, 420f);
		Host.Step();
		Assert.Equal(2, Darts);
	}
}
