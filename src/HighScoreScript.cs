/*
 * Inserts the current player's name and score into the high-score table saved in PlayerPrefs, with
 * one numbered name key and score key per slot, and then loads the leader board scene. The
 * insertion assumes the stored scores run from highest to lowest.
 */
using UnityEngine;

public class HighScoreScript : MonoBehaviour {
	public static int playerScore;
	public GameObject inputTitle;
	public UIInput input;
	private string playerName;
	
	private int maxEntryCount ;

	// Use this for initialization
	void Start () {
		maxEntryCount=GameManager.instance.maxEntryCount;
		playerScore=GameManager.instance.playerScore;
		playerName=GameManager.instance.playerName;
	}
	
	public void OnSubmit(){
		playerName=input.text;
		// This runs before the name is copied to GameManager, and submitHighScore reads the
		// playerName field set on the line above.
		submitHighScore();
		GameManager.instance.playerName=playerName;
		Application.LoadLevel("LeaderBoard");
	}

	void submitHighScore(){
		string[] tempNames=new string[maxEntryCount];
		int[] tempScores=new int[maxEntryCount];
		int tempScore=GameManager.instance.playerScore;
		
		for (int i=0;i<maxEntryCount;i++){
			tempNames[i]=PlayerPrefs.GetString("name"+i);
			tempScores[i]=PlayerPrefs.GetInt("score"+i);
		}
		
		string[] tempNames2=new string[maxEntryCount+1];
		int[] tempScores2=new int[maxEntryCount+1];
		
		bool foundSpot=false;
		for (int i=0;i<maxEntryCount;i++){
			
			// Take stored scores 500, 300, 100 and a new score of 300. 500 stays at slot 0, the
			// player takes slot 1 ahead of the equal score, the old 300 shifts to slot 2 and 100
			// moves to slot 3, past the table. If no stored score is at or below the new one, the
			// table stays unchanged.
			if ( tempScores[i]>tempScore ){
				
				tempNames2[i]=tempNames[i];
				tempScores2[i]=tempScores[i];
				
			}else if ( tempScores[i]<=tempScore && !foundSpot){
				
				tempNames2[i]=playerName;
				tempScores2[i]=tempScore;
				foundSpot=true;
				
				tempNames2[i+1]=tempNames[i];
				tempScores2[i+1]=tempScores[i];
				
			}else{
				
				tempNames2[i+1]=tempNames[i];
				tempScores2[i+1]=tempScores[i];
			}
		}
		
		// Only the first maxEntryCount entries are written back, which drops the entry pushed past
		// the end.
		for (int i=0;i<maxEntryCount;i++){
			tempNames[i]=tempNames2[i];
			tempScores[i]=tempScores2[i];
			PlayerPrefs.SetString("name"+i, tempNames[i].ToUpper());
			PlayerPrefs.SetInt("score"+i, tempScores[i]);
		}
	}
}
