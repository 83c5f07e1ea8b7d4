/*
 * Shows how much of the "Game" level has streamed, every frame, as a rounded percent label and a
 * slider. Once streaming is complete it hides the slider, shows a message for two seconds and
 * loads "Logo".
 */
using UnityEngine;
using System.Collections;

public class LoadManager : MonoBehaviour {
	
	public UILabel label;
	public UISlider progressBar;
	
	public float percentage;
	
	private bool isDone = false;
	
	void Update (){
		DownloadGame ();
	}
	
	public void DownloadGame(){
		
		if (!isDone) {
			percentage = Application.GetStreamProgressForLevel ("Game") * 100;
			float roundedPercentage = Mathf.RoundToInt (percentage);
			label.text = roundedPercentage + "%";
			
			progressBar.sliderValue = Application.GetStreamProgressForLevel ("Game");
		}
			
		// Full progress of 1.0 gives exactly 100; isDone then stops label updates and makes sure
		// the coroutine starts only once.
		if (percentage == 100 && !isDone) {	
			isDone = true;
			StartCoroutine (LoadLogoScene ());
		}
	}
	
	IEnumerator LoadLogoScene () {
		progressBar.gameObject.SetActiveRecursively (false);				
		label.text = "Enjoy the Game!";
		yield return new WaitForSeconds (2);
		Application.LoadLevel ("Logo");
	}
}
