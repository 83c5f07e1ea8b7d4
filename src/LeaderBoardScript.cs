/*
 * Shows the saved high-score table on labels when the scene wakes, and resets every slot to
 * default values on a ScoreReset event.
 */
using UnityEngine;

public class LeaderBoardScript : MonoBehaviour {
	public UILabel[] txtNames;
	public UILabel[] txtScores;
	
	#region Callbacks and Messages										// Callbacks, events and messages
	void OnEnable (){													// Called When Script is Enabled 
		GameEventManager.ScoreReset += ResetNamesScores;
	}
	void OnDisable (){													// Called When Script is Disabled 
		GameEventManager.ScoreReset -= ResetNamesScores;
	}
	#endregion
	
	// Use this for initialization
	void Awake () {
		string[] tempNames=new string[GameManager.instance.maxEntryCount];
		int[] tempScores=new int[GameManager.instance.maxEntryCount];
		
		for (int i=0;i<GameManager.instance.maxEntryCount;i++){
			tempNames[i]=PlayerPrefs.GetString("name"+i);
			tempScores[i]=PlayerPrefs.GetInt("score"+i);
		}
		
		for (int i=0;i<GameManager.instance.maxEntryCount;i++){
			// Slots with a score of 0 keep whatever text their labels already had. This includes
			// keys that were never saved, because GetInt returns 0 for a missing key.
			if (tempScores[i]!=0){
				txtNames[i].text = tempNames[i];
				txtScores[i].text = tempScores[i].ToString();
			}
		}
	}
	
	public void ResetNamesScores(){
		for (int i=0;i<GameManager.instance.maxEntryCount;i++){
			// The saved values are read back from the label text, so each slot is stored with the
			// name DEFAULT and the score 100.
			txtNames[i].text = "DEFAULT";
			txtScores[i].text = "100";
			PlayerPrefs.SetString("name"+i, txtNames[i].text.ToUpper());
			PlayerPrefs.SetInt("score"+i, int.Parse(txtScores[i].text));
		}
	}
}
