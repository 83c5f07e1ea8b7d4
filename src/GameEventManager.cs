/*
 * Acts as a static hub of events. Components subscribe handlers in OnEnable and remove them in
 * OnDisable, and any code calls a Trigger method to raise an event. Each Trigger method checks for
 * null first, because an event with no subscribers is null and invoking it would throw. When there
 * are subscribers, every handler runs synchronously in subscription order before the Trigger
 * returns. An exception in one handler stops the handlers after it and propagates to the caller.
 */
using UnityEngine;

public static class GameEventManager {
	
	#region Game Events												// Game State (common) Events	
	/// <summary>
	/// This parameterless signature is shared by most of the events, including AudioStop.
	/// </summary>
	public delegate void GameEvent();
	
	public static event GameEvent GameStart;
	
	/// <summary>
	/// GameBoard raises GamePause at a level clear, paired with GameUnPause two seconds later, and
	/// again during game over with no matching unpause.
	/// </summary>
	public static event GameEvent GamePause;
	public static event GameEvent GameUnPause;
	/// <summary>
	/// GameBoard handles GameOver by starting its game-over sequence, unless resetGame is already
	/// set.
	/// </summary>
	public static event GameEvent GameOver;
	public static event GameEvent GameWin;
	public static event GameEvent GameRestart;
	public static event GameEvent GameReset;
	
	public static event GameEvent GameLeaderBoard;
	public static event GameEvent GameHighScores;
	public static event GameEvent GameMenu;
	public static event GameEvent GameHelp;
	public static event GameEvent GameLevelSelect;
	public static event GameEvent GameLevelNext;
	public static event GameEvent GameLevelPrevious;

	public static event GameEvent ButtonHover;
	public static event GameEvent ButtonRelease;
	
	public static event GameEvent ScoreReset;
	public static event GameEvent ScoreSave;
	
	public static event GameEvent ScreenFadeIn;
	public static event GameEvent ScreenFadeOut;
	public static event GameEvent ScreenFadeDestroy;
	public static event GameEvent ScreenLoadScreens;
	
	public static event GameEvent EntityReset;
	public static event GameEvent EntitySoundPlayRandomHurt;
	public static event GameEvent EntitySoundPlayHit;
	public static event GameEvent EntitySpawn;
	public static event GameEvent EntityBehaviorSetIdle;
	public static event GameEvent EntityDeath;
	public static event GameEvent EntityPlayLaugh;
	public static event GameEvent EntityScaleTargetUp;
	
	
	public static event GameEvent EffectsScreenBlood;
	public static event GameEvent EffectsScreenRed;

	public static event GameEvent WeaponSetDart;
	public static event GameEvent WeaponSetAxe;
	public static event GameEvent WeaponSetSaw;
	public static event GameEvent WeaponSet;
	
	public static event GameEvent WeaponLockOn;
	public static event GameEvent WeaponLockOff;
	
	/// <summary>
	/// AudioManager subscribes to AudioPlaySound and replaces whatever clip it was playing with the
	/// new one.
	/// </summary>
	public delegate void SoundEvent(AudioClip clip, bool loop);
	public static event SoundEvent AudioPlaySound;
	
	public delegate void MusicEvent(AudioClip clip, float vol, bool loop);
	public static event MusicEvent AudioPlayMusic;
	
	public static event GameEvent AudioStop;
	
	/// <summary>
	/// Unlike the other delegates this one returns a value, which its Trigger method passes back to
	/// the caller.
	/// </summary>
	public delegate int WeaponEvent();
	public static event WeaponEvent WeaponSelect;
	
	/// <summary>
	/// The amounts are deltas, not totals. GUIManager adds each one to its running count, so
	/// raising GameLevelUpdate(1) twice after a restart takes the level from 0 to 1 and then to 2.
	/// </summary>
	public delegate void ScoreEvent(int amount);
	public static event ScoreEvent GameScoreUpdate;
	public static event ScoreEvent GameAnimateScore;
	public static event ScoreEvent GameLevelUpdate;
	public static event ScoreEvent GameLivesUpdate;
	public static event ScoreEvent GameTriesUpdate;
	public static event ScoreEvent GameZonesUpdate;
	public static event ScoreEvent GameWeaponAxeThrowsUpdate;
	public static event ScoreEvent GameWeaponSawThrowsUpdate;
	
	public delegate void UILabelTextEvent(string txt);
	public static event UILabelTextEvent UILabelGameZoneMessage;
	
	public delegate void UITweenPosEvent(GameObject go, float delay, Vector2 xPos, Vector2 yPos, float depth);
	public static event UITweenPosEvent UIObjectTweenPosition;
	
	public delegate void UITweenColorEvent(GameObject go, float fTime, Color fColor, Color tColor);
	public static event UITweenColorEvent UISpriteTweenColor;
	
	public delegate void UITweenScaleEvent(GameObject go, Vector3 fScale, Vector3 tScale);
	public static event UITweenScaleEvent UISpriteTweenScale;
	#endregion
	
	
	#region Trigger Events											// Triggering the Events (above)
	public static void TriggerGameStart(){
		if (GameStart!=null){
			GameStart();
		}
	}
	
	public static void TriggerGamePause(){
		if (GamePause!=null){
			GamePause();
		}
	}
	
	public static void TriggerGameUnPause(){
		if (GameUnPause!=null){
			GameUnPause();
		}
	}
	
	public static void TriggerGameOver(){
		if (GameOver!=null){
			GameOver();
		}
	}
	
	public static void TriggerGameWin(){
		if (GameWin!=null){
			GameWin();
		}
	}
	
	/// <summary>
	/// GameBoard.Start raises this before any totals, because GUIManager zeroes its counts and
	/// labels here and the later updates add onto zero.
	/// </summary>
	public static void TriggerGameRestart(){
		if (GameRestart!=null){
			GameRestart();
		}
	}
	
	/// <summary>
	/// GameBoard responds only by setting resetGame, which halts the wheel and blocks level clears
	/// and GameOver handling.
	/// </summary>
	public static void TriggerGameReset(){
		if (GameReset!=null){
			GameReset();
		}
	}
	
	
	public static void TriggerGameLeaderBoard(){
		if (GameLeaderBoard!=null){
			GameLeaderBoard();
		}
	}
	
	/// <summary>
	/// GameBoard raises this six seconds into its game-over sequence.
	/// </summary>
	public static void TriggerGameHighScores(){
		if (GameHighScores!=null){
			GameHighScores();
		}
	}
	
	public static void TriggerGameMenu(){
		if (GameMenu!=null){
			GameMenu();
		}
	}
	
	public static void TriggerGameHelp(){
		if (GameHelp!=null){
			GameHelp();
		}
	}
	
	public static void TriggerGameLevelSelect(){
		if (GameLevelSelect!=null){
			GameLevelSelect();
		}
	}
	
	public static void TriggerGameLevelNext(){
		if (GameLevelNext!=null){
			GameLevelNext();
		}
	}
	
	public static void TriggerGameLevelPrevious(){
		if (GameLevelPrevious!=null){
			GameLevelPrevious();
		}
	}
	
		
	public static void TriggerGameScoreUpdate(int amount){
		if (GameScoreUpdate!=null){
			GameScoreUpdate(amount);
		}
	}
	/// <summary>
	/// GUIManager starts a new counting coroutine for every call, so rapid calls overlap.
	/// </summary>
	public static void TriggerGameAnimateScore(int amount){
		if (GameAnimateScore!=null){
			GameAnimateScore(amount);
		}
	}
	
	/// <summary>
	/// GUIManager clamps a resulting level of 0 or less to 1, so TriggerGameLevelUpdate(0) right
	/// after a restart still shows 1.
	/// </summary>
	public static void TriggerGameLevelUpdate(int amount){
		if (GameLevelUpdate!=null){
			GameLevelUpdate(amount);
		}
	}
	
	/// <summary>
	/// This is also a delta. GameBoard.Start passes the stored tries count, which becomes the shown
	/// total after the restart has reset it to 0.
	/// </summary>
	public static void TriggerGameTriesUpdate(int amount){
		if (GameTriesUpdate!=null){
			GameTriesUpdate(amount);
		}
	}
	
	public static void TriggerGameLivesUpdate(int amount){
		if (GameLivesUpdate!=null){
			GameLivesUpdate(amount);
		}
	}
	
	public static void TriggerGameZonesUpdate(int amount){
		if (GameZonesUpdate!=null){
			GameZonesUpdate(amount);
		}
	}
	
	public static void TriggerWeaponAxeThrowsUpdate(int amount){
		if (GameWeaponAxeThrowsUpdate!=null){
			GameWeaponAxeThrowsUpdate(amount);
		}
	}
	
	public static void TriggerWeaponSawThrowsUpdate(int amount){
		if (GameWeaponSawThrowsUpdate!=null){
			GameWeaponSawThrowsUpdate(amount);
		}
	}
	
	
	public static void TriggerUILabelGameZonesMessage(string txt){
		if (UILabelGameZoneMessage!=null){
			UILabelGameZoneMessage(txt);
		}
	}
	
	
	/// <summary>
	/// All five arguments pass through unchanged, and a null GameObject is not checked here, so it
	/// reaches the handlers as is.
	/// </summary>
	public static void TriggerUITweenPosition(GameObject go, float delay, Vector2 xPos, Vector2 yPos, float depth){
		if (UIObjectTweenPosition!=null){
			UIObjectTweenPosition(go, delay, xPos, yPos, depth);
		}
	}
	
	public static void TriggerUISpriteColor(GameObject go, float fTime, Color fColor, Color tColor){
		if (UISpriteTweenColor!=null){
			UISpriteTweenColor(go, fTime, fColor, tColor);
		}
	}
	
	public static void TriggerUISpriteScale(GameObject go, Vector3 fScale, Vector3 tScale){
		if (UISpriteTweenScale!=null){
			UISpriteTweenScale(go, fScale, tScale);
		}
	}
	
	public static void TriggerButtonHover(){
		if (ButtonHover!=null){
			ButtonHover();
		}
	}
	
	public static void TriggerButtonRelease(){
		if (ButtonRelease!=null){
			ButtonRelease();
		}
	}
	
	
	/// <summary>
	/// Calls AudioManager.OnPlaySound, which stops the current clip before playing the new one, so
	/// only one such sound plays through that AudioSource at a time.
	/// </summary>
	public static void TriggerAudioSoundPlay(AudioClip clip, bool loop){
		if (AudioPlaySound!=null){
			AudioPlaySound(clip, loop);
		}
	}
	
	public static void TriggerAudioMusicPlay(AudioClip clip, float vol, bool loop){
		if (AudioPlayMusic!=null){
			AudioPlayMusic(clip, vol, loop);
		}
	}
	
	public static void TriggerAudioStop(){
		if (AudioStop!=null){
			AudioStop();
		}
	}
	
	/// <summary>
	/// LeaderBoardScript responds by overwriting every saved name and score with default values.
	/// </summary>
	public static void TriggerScoreReset(){
		if (ScoreReset!=null){
			ScoreReset();
		}
	}
	
	public static void TriggerScoreSave(){
		if (ScoreSave!=null){
			ScoreSave();
		}
	}
	
	public static void TriggerScreenFadeIn(){
		if (ScreenFadeIn!=null){
			ScreenFadeIn();
		}
	}

	public static void TriggerScreenFadeOut(){
		if (ScreenFadeOut!=null){
			ScreenFadeOut();
		}
	}
	
	public static void TriggerScreenFadeDestroy(){
		if (ScreenFadeDestroy!=null){
			ScreenFadeDestroy();
		}
	}
	
	public static void TriggerScreenLoadScreens(){
		if (ScreenLoadScreens!=null){
			ScreenLoadScreens();
		}
	}
	
	/// <summary>
	/// Face responds by picking a random hurt face and playing an ouch clip a quarter second later.
	/// </summary>
	public static void TriggerEntitySoundPlayRandomHurt(){
		if (EntitySoundPlayRandomHurt!=null){
			EntitySoundPlayRandomHurt();
		}
	}
	
	public static void TriggerEntitySoundPlayHit(){
		if (EntitySoundPlayHit!=null){
			EntitySoundPlayHit();
		}
	}
	
	public static void TriggerEntitySpawn(){
		if (EntitySpawn!=null){
			EntitySpawn();
		}
	}
	
	public static void TriggerEntityReset(){
		if (EntityReset!=null){
			EntityReset();
		}
	}	
	
	public static void TriggerEntityDeath(){
		if (EntityDeath!=null){
			EntityDeath();
		}
	}
	
	/// <summary>
	/// Face responds by showing its last face clip and playing the laugh sound half a second later.
	/// GameBoard raises this when the game ends.
	/// </summary>
	public static void TriggerEntityLaugh(){
		if (EntityPlayLaugh!=null){
			EntityPlayLaugh();
		}
	}
	
	/// <summary>
	/// Each Target restarts its grow coroutine and re-enables its collider once it reaches full
	/// size. GameBoard raises this after a level clear.
	/// </summary>
	public static void TriggerEntityScaleTargetUp(){
		if (EntityScaleTargetUp!=null){
			EntityScaleTargetUp();
		}
	}
	
	public static void TriggerEntityBehaviorSetIdle(){
		if (EntityBehaviorSetIdle!=null){
			EntityBehaviorSetIdle();
		}
	}
	

	public static void TriggerEffectsScreenBlood(){
		if (EffectsScreenBlood!=null){
			EffectsScreenBlood();
		}
	}
	
	public static void TriggerEffectsScreenRed(){
		if (EffectsScreenRed!=null){
			EffectsScreenRed();
		}
	}
	
	public static void TriggerWeaponSelectDart(){
		if (WeaponSetDart!=null){
			WeaponSetDart();
		}
	}
	
	public static void TriggerWeaponSelectAxe(){
		if (WeaponSetAxe!=null){
			WeaponSetAxe();
		}
	}
	
	public static void TriggerWeaponSelectSaw(){
		if (WeaponSetSaw!=null){
			WeaponSetSaw();
		}
	}
	
	/// <summary>
	/// Returns 0 when there are no subscribers. With several subscribers, a value-returning
	/// multicast delegate runs them all but yields only the last one's result.
	/// </summary>
	public static int TriggerWeaponSelect(){
		if (WeaponSelect==null){
			return 0;
		}else{
			return WeaponSelect();
		}
	}
	
	public static void TriggerWeaponSet(){
		if (WeaponSet!=null){
			WeaponSet();
		}
	}
	
	public static void TriggerWeaponLockIconOn(){
		if (WeaponLockOn!=null){
			WeaponLockOn();
		}
	}
	
	public static void TriggerWeaponLockIconOff(){
		if (WeaponLockOff!=null){
			WeaponLockOff();
		}
	}
	#endregion
}
