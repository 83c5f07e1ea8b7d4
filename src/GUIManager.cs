/*
 * Keeps running totals for level, score and tries and writes them to UILabels, driven by
 * GameEventManager events. A restart zeroes the totals and the labels. Score changes arrive
 * through an animated count that eases the shown number toward the new total over several frames.
 */
using UnityEngine;
using System.Collections;

public class GUIManager : MonoBehaviour {
	
	public UILabel txtTries;
	public UILabel txtScore;
	public UILabel txtLevel;
	public UILabel fpsDisplay;
	
	private int gLevel, gScore, gTries;
	private float scoreCount;

	
	#region Callbacks and Messages										// Callbacks, events and messages
	void OnEnable (){													// Called When Script is Enabled 
		GameEventManager.GameRestart += OnGameRestart;
		GameEventManager.GameLevelUpdate += OnLevelUpdate;
		GameEventManager.GameAnimateScore += OnAnimateScore;
		GameEventManager.GameTriesUpdate += OnTriesUpdate;
	}
	void OnDisable (){													// Called When Script is Disabled 
		GameEventManager.GameRestart -= OnGameRestart;
		GameEventManager.GameLevelUpdate -= OnLevelUpdate;
		GameEventManager.GameAnimateScore -= OnAnimateScore;
		GameEventManager.GameTriesUpdate -= OnTriesUpdate;
	}
	#endregion
	
	
	#region GUI Stuff														// GUI Manager Events
	public void OnGameRestart(){
		gLevel=0;
		gScore=0;
		gTries=0;
		scoreCount=0;
		if (txtScore!=null){txtScore.text="0";}
		if (txtLevel!=null){txtLevel.text="0";}
		if (txtTries!=null){txtTries.text="0";}
	}
	
	public void OnScoreUpdate(int amount){
		gScore+=amount;
		if (gScore<=0){gScore=0;}

		txtScore.text = gScore.ToString();
	}
	
	public void OnLevelUpdate(int amount){
		gLevel+=amount;
		// A level never shows below 1, because a total of 0 or less becomes 1, while score and
		// tries floor at 0.
		if (gLevel<=0){gLevel=1;}
		txtLevel.text=gLevel.ToString();
	}
	
	public void OnTriesUpdate(int amount){
		gTries+=amount;
		if (gTries<=0){gTries=0;}
		txtTries.text=gTries.ToString();
	}
	
	public void OnAnimateScore(int amount){
		StartCoroutine( AnimateScore(amount) );
	}
	
	IEnumerator AnimateScore(int amount){
		gScore+=amount;
		if (gScore<=0){gScore=0;}
		while (true){
			// Counts up only; once within one point of the total the count takes the exact score,
			// which is shown, and the loop ends.
			if (scoreCount<(gScore-1)){
				// Each frame closes a tenth of the remaining gap, so counting from 0 toward 100
				// gives 10, 19, 27.1 and so on, shown rounded.
				scoreCount -= (scoreCount-gScore)*.1f;
				
				txtScore.text = Mathf.Round(scoreCount).ToString();
			}else{
				scoreCount=gScore;
				txtScore.text=gScore.ToString();
				break;
			}
			// If a second animation starts mid-count, both coroutines move the same scoreCount
			// toward the updated gScore.
			yield return new WaitForEndOfFrame();
		}
	}
	
	#endregion
}
