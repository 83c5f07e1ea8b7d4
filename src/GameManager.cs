using UnityEngine;
using System.Collections;

/// <summary>
/// Persistent holder of score, level and tries across scene loads, driven by GameEventManager
/// events.
/// </summary>
public class GameManager : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so the most recently awakened GameManager is the one referenced here; an older
	/// one is destroyed.
	/// </summary>
	public static GameManager instance = null;

	public bool resetGameState = false;

	public AudioClip logoMusic;
	public AudioClip gameMusic;

	public int playerScore = 0;
	public int gameLevel = 0;

	[HideInInspector] public GameObject menuMusicObject;

	public bool skipLoadScreens = true;

	//gameplay adjustments per target and points per target hit
	//if amount of targets are not reached all of your tries are used up - game over
	public int playerTries = 14;
	public int bullsEyeScore = 400;
	public int greatScore = 200;
	public int goodScore = 100;

	public string playerName = "Default";
	public int maxEntryCount = 8;
	public int maxNameLength = 12;

	//game events
	void OnEnable(){
		// Each subscription is paired with a removal in OnDisable, so no handler stays on the
		// static events after this object is disabled or destroyed.
		GameEventManager.GameStart += OnLoadGame;
		GameEventManager.GameRestart += OnGameRestart;
		GameEventManager.GameLeaderBoard += OnLoadLeaderBoard;
		GameEventManager.GameHighScores += OnLoadHighScores;
		GameEventManager.GameScoreUpdate += OnScoreUpdate;
		GameEventManager.GameLevelUpdate += OnLevelUpdate;
		GameEventManager.GameMenu += OnLoadMenu;
		GameEventManager.GameTriesUpdate += OnTriesUpdate;
	}
	
	void OnDisable(){		
		GameEventManager.GameStart -= OnLoadGame;
		GameEventManager.GameRestart -= OnGameRestart;
		GameEventManager.GameLeaderBoard -= OnLoadLeaderBoard;
		GameEventManager.GameHighScores -= OnLoadHighScores;
		GameEventManager.GameScoreUpdate -= OnScoreUpdate;
		GameEventManager.GameLevelUpdate -= OnLevelUpdate;
		GameEventManager.GameMenu -= OnLoadMenu;
		GameEventManager.GameTriesUpdate -= OnTriesUpdate;
	}

	void Awake () {

		if (instance != null) { Destroy (instance.gameObject); }
		instance = this;
		// Keeps this object through Application.LoadLevel, so score, level and tries survive scene
		// changes.
		DontDestroyOnLoad (instance);
	}

	//game states when first loaded
	void Start () {

		// Audio is stopped before the menu is requested, so intro music does not carry into the
		// menu.
		if(skipLoadScreens){
			GameEventManager.TriggerAudioStop ();
			GameEventManager.TriggerGameMenu ();
		}

		// This clears the stored "iniState" flag before it is read back below, so a reset always
		// leaves setInitialState false.
		if (resetGameState == true) {
			
			PlayerPrefsX.setInitialState = false;
			PlayerPrefsX.SetBool ("iniState", false);
		}

		// A missing key reads as false, because GetBool treats GetInt's default of 0 as false.
		PlayerPrefsX.setInitialState = PlayerPrefsX.GetBool ("iniState");
	}

	//bunch of load events using a coroutine
	public void OnLoadGame(){

		StartCoroutine (LoadGame ());
	}

	IEnumerator LoadGame () {

		// The fade is triggered first, and the one-second wait below gives it time before the
		// scene is replaced.
		GameEventManager.TriggerScreenFadeDestroy();

		yield return new WaitForSeconds(1);
		Application.LoadLevel("Game");

		yield return null;
	}

	public void OnLoadMenu(){
		
		StartCoroutine (LoadMenu ());
	}
	
	IEnumerator LoadMenu () {

		yield return new WaitForSeconds(1);
		Application.LoadLevel("Menu");	
		
		yield return null;
	}
	
	public void OnLoadHighScores(){
		
		StartCoroutine (LoadHighScores ());
	}
	
	IEnumerator LoadHighScores () {
		
		yield return new WaitForSeconds(1);
		Application.LoadLevel("HighScores");	
		
		yield return null;
	}
	
	public void OnLoadLeaderBoard(){
		
		StartCoroutine (LoadLeaderBoard ());
	}
	
	IEnumerator LoadLeaderBoard () {
		
		yield return new WaitForSeconds(1);
		Application.LoadLevel("LeaderBoard");	
		
		yield return null;
	}

	public void OnGameRestart(){

		//reset data upon restart
		playerScore = 0;
		// 14 is also the ceiling in OnTriesUpdate; keep both in step with the field default.
		playerTries = 14;	
		gameLevel = 0;
	}
	
	public void OnTriesUpdate(int amount) {
		
		playerTries += amount;
		// Tries stay within 0..14: for example 13 + 5 gives 14, and 2 - 5 gives 0.
		playerTries = Mathf.Clamp(playerTries, 0, 14);
		
		//out of tries player dies
		if (playerTries == 0) {
			
			// Game over fires on every update that leaves tries at 0, including further decreases
			// once already at 0.
			GameEventManager.TriggerGameOver ();			
		}
	}

	public void OnScoreUpdate(int amount) {

		playerScore += amount;
	}

	public void OnLevelUpdate(int amount) {
		
		gameLevel += amount;
	}

	//change uiSprite color using tween color
	public void OnUISpriteTweenColor(GameObject uiSpriteGO, float fadeTime, Color fromColor, Color toColor) {
		
		// A null target falls back to the object tagged CoverScreen; if none exists, GetComponent
		// below throws NullReferenceException.
		if(uiSpriteGO == null){
			uiSpriteGO = GameObject.FindGameObjectWithTag("CoverScreen");
		}
		
		TweenColor tw = uiSpriteGO.GetComponent<TweenColor> ();
		
		if (tw != null) {
			tw.from = fromColor;
			tw.to = toColor;
			tw.duration = fadeTime;
			// Reset before Play restarts the tween from fromColor even if it has already run.
			tw.Reset ();
			tw.Play (true);
		}
	}

	//move ui object using tween position
	public void OnUITweenPosition(GameObject uiLabelGO, float duration, Vector2 fromPos, Vector2 toPos,
	                                   float depth) {		
		
		TweenPosition tw = uiLabelGO.GetComponent<TweenPosition> ();

		if (tw != null) {
			tw.from = new Vector3 (fromPos.x, fromPos.y, depth);
			tw.to = new Vector3 (toPos.x, toPos.y, depth);
			tw.duration = duration;
			tw.Reset ();
			tw.Play (true);
		}
	}
	
	//click links on main menu
	public void ClickedLanlaZaGames() {

		Application.OpenURL("http://www.studio-one.example");
	}
	
	public void ClickedJaldevia() {

		Application.OpenURL("http://www.publisher-two.example");
	}
	
	public void ClickedPELVEBEX() {

		Application.OpenURL("http://www.software-three.example");
	}

	public void ClickediTunesLink() {

		Application.OpenURL("https://itunes.apple.com/us/app/zombdart/idYOUR_APP_ID?mt=8");
	}	
	//end click links on main menu
}
