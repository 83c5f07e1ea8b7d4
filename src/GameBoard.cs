/*
 * Spins the board, counts target hits and runs the level-clear and game-over sequences. Each
 * Target's HitTarget coroutine starts CheckTargets. Once every target is hit, the board pauses
 * play, drops the weapons, speeds up, reverses direction and tells the targets to grow back.
 * Running out of tries or a GameOver event ends the game, and a GameReset event stops the spin.
 */
using UnityEngine;
using System.Collections;

public class GameBoard : MonoBehaviour {
	public GameObject goMessage;
	public MouseControl mControl;
	
	public float speed, speedTarget=10f, speedIncrement=10f;
	
	public Transform[] targets;
	public bool resetLevel, resetGame;

	public float resetDelay=1, gameOverDelay=6;
	public int direction=1;
	private int wheelSpeed=1;
	private float spinDelay=6;

	public AudioClip unlockAudio;
	
	private Transform tfm;
	
	private float resetDelayCount;
	private Vector3 flatVectorToTarget;
	private Quaternion newRotation;
	public int targetsHit;
	public float nextSpinDelay;
	private bool flagSpin;
	public float spinAmount;
	
	#region Callbacks and Messages										// Callbacks, events and messages
	void OnEnable (){													// Called When Script is Enabled 
		GameEventManager.GameOver += OnGameOver;
		GameEventManager.GameReset += OnGameReset;
	}
	void OnDisable (){													// Called When Script is Disabled 
		GameEventManager.GameOver -= OnGameOver;
		GameEventManager.GameReset -= OnGameReset;
	}
	#endregion
	
	// Use this for initialization
	void Start () {
		tfm=transform;
		resetGame=false;
		flagSpin=false;
		wheelSpeed=1;
		targetsHit=0;
		speed=0;
		speedTarget=10;
		speedIncrement=10;
		
		// The restart zeroes the GUI totals first, and then the stored score, level 1 and the
		// current tries are added onto them.
		GameEventManager.TriggerGameRestart();
		GameEventManager.TriggerGameScoreUpdate(GameManager.instance.playerScore);
		GameEventManager.TriggerGameLevelUpdate(1);
		GameEventManager.TriggerGameTriesUpdate(GameManager.instance.playerTries);
		
		GameManager.instance.OnUITweenPosition(goMessage, 0f, new Vector2(0,100), new Vector2(0,100), -1);
		
		nextSpinDelay=Time.time+spinDelay;

	}
	
	// Update is called once per frame
	void Update () {
		
	
		if (!resetGame && !flagSpin ){
			
			tfm.Rotate(Vector3.forward * speed * Time.deltaTime );
			
			// Speed eases 2.5% of the way toward (speedTarget +
			// (wheelSpeed-1)*speedIncrement)*direction each frame. With wheelSpeed 1 the target is
			// 10, so starting from 0 the speed becomes 0.25. With wheelSpeed 2 and direction -1 it
			// aims at -20, and with wheelSpeed 0 it aims at 0.
			speed-= (speed-((speedTarget + (wheelSpeed-1) *speedIncrement) * direction))*.025f;
		}
		
		
		// For resetDelay seconds after start or after a level clear, mControl.delayCount is held
		// at zero every frame.
		if (resetDelayCount<resetDelay){
			resetDelayCount+=Time.deltaTime;
			mControl.delayCount=0;
		}
		

		// Setting wheelSpeed to 0 makes this check pass only once per game.
		if ((GameManager.instance.playerTries<=0) && (wheelSpeed!=0)){
			wheelSpeed=0;
			
			goMessage.GetComponent<UILabel>().text="GameOver!";
			StartCoroutine( GameIsOver() );
		}
	}
	
	
	public IEnumerator CheckTargets(){
		
		targetsHit=Mathf.Clamp(targetsHit+1, 0, targets.Length);
		
		// resetGame blocks a level clear once the game is over or has been reset.
		if (targetsHit == targets.Length && !resetGame){
			GameEventManager.TriggerGamePause();
			
			targetsHit=0;
			resetDelayCount=0;
			
			GameObject[] weapons = GameObject.FindGameObjectsWithTag ("Weapon");
			foreach (GameObject weapon in weapons) {
				weapon.GetComponent<Weapon>().FallOff();
			}
			
			wheelSpeed++;
			direction*=-1;
			
			goMessage.GetComponent<UILabel>().text="Level "+(GameManager.instance.gameLevel).ToString()+" Cleared!";
			GameManager.instance.OnUITweenPosition(goMessage, 2f, new Vector2(0,100), new Vector2(0,-140), -1);
			GameEventManager.TriggerGameLevelUpdate(1);
			GameEventManager.TriggerEntityScaleTargetUp();
			
			// WaitForSeconds runs on scaled time, so while PauseGame holds timeScale at 0 this
			// wait does not end.
			yield return new WaitForSeconds(2f);
			GameManager.instance.OnUITweenPosition(goMessage, 2f, new Vector2(0,-140), new Vector2(0,100), -1);
			GameEventManager.TriggerGameUnPause();
			resetLevel=false;
		}

		yield return true;
	}
	
	
	#region GUI Stuff														// GUI Manager Events
	public void OnGameOver(){
		if (!resetGame){
			goMessage.GetComponent<UILabel>().text="Game Over!";
			StartCoroutine( GameIsOver() );
		}
	}
	
	public void OnGameReset(){
		resetGame=true;
	}
	
	/// <summary>
	/// resetGame is set first so that OnGameOver and further level clears do nothing. The laugh
	/// event fires 0.1 s before the pause event.
	/// </summary>
	IEnumerator GameIsOver(){
		resetGame=true;
		wheelSpeed=0;
		GameEventManager.TriggerEntityLaugh();
		yield return new WaitForSeconds(.1f);
		GameEventManager.TriggerGamePause();
		GameManager.instance.OnUITweenPosition(goMessage, 2f, new Vector2(0,100), new Vector2(0,-140), -1);
		
		iTween.RotateTo(gameObject, new Vector3(270,180,0), 3);
		
		yield return new WaitForSeconds(6f);
		
		GameEventManager.TriggerGameHighScores();
		
		
		yield return null;
	}
	
	
	#endregion
	

	public void PauseGame(){
		
		// Toggles between 0 and 1, and any time scale other than 1, including 0, becomes 1.
		Time.timeScale = Time.timeScale == 1.0f ? 0.0f : 1.0f;

		if (Time.timeScale==0){
			
			goMessage.GetComponent<UILabel>().text="Game Paused";
			GameManager.instance.OnUITweenPosition(goMessage, 0f, new Vector2(0,100), new Vector2(0,-140), -1);
		}else{
			
			GameManager.instance.OnUITweenPosition(goMessage, 0f, new Vector2(0,-140), new Vector2(0,100), -1);
		}
	}
}
