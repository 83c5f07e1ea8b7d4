/*
 * Runs the opening splash sequence: a fade in from black with logo music, three timed screens, a
 * fade to black, then looping game music and the menu event.
 */
using UnityEngine;
using System.Collections;

public class ScreenManager : MonoBehaviour {

	public GameObject logoScreen;
	public GameObject logoButton;

	public GameObject lanlaZaScreen;
	public GameObject lanlaZaButton;

	public GameObject jaldeviaScreen;
	public GameObject jaldeviaButton;

	public GameObject creditScreen;

	public GameObject coverScreen;

	/// <summary>
	/// Start hides the later screens and their buttons and shows the logo button, so the coroutine
	/// can reveal them in turn.
	/// </summary>
	void Start () {

		//deactivate unwanted load scene elements
		creditScreen.active = false;

		jaldeviaScreen.active = false;
		jaldeviaButton.SetActiveRecursively(false);

		lanlaZaScreen.active = false;
		lanlaZaButton.SetActiveRecursively(false);

		logoButton.SetActiveRecursively (true);
	
		StartCoroutine (OnOpenLoadScreens ());
	}

	public IEnumerator OnOpenLoadScreens () {

		//title logo fades into view
		NGUIHelper.OnUITweenColor(coverScreen, 4f, Color.black, Color.clear);
		AudioHelper.CreatePlayAudioObject(GameManager.instance.logoMusic, 1f, false, "Logo Music");		
		// Five seconds lets the four second fade finish before the first switch.
		yield return new WaitForSeconds (5);

		//load screens switch back and forth
		logoButton.SetActiveRecursively(false);
		
		lanlaZaButton.SetActiveRecursively(true);			
		lanlaZaScreen.active = true;
		logoScreen.active = false;
		yield return new WaitForSeconds (3);

		lanlaZaButton.SetActiveRecursively(false);
		jaldeviaButton.SetActiveRecursively(true);
		jaldeviaScreen.active = true;
		lanlaZaScreen.active = false;
		yield return new WaitForSeconds (3);

		jaldeviaButton.SetActiveRecursively(false);
		jaldeviaScreen.active = false;
		creditScreen.active = true;
		yield return new WaitForSeconds (3);

		//load scene fade going to main menu
		NGUIHelper.OnUITweenColor(coverScreen, 1f, Color.clear, Color.black);
					
		// The looping game music object is stored on GameManager, which survives scene loads.
		GameManager.instance.menuMusicObject = AudioHelper.CreateGetPlayAudioObject (GameManager.instance.gameMusic, 1f, true, null , false, "Game Music");		
		// The short wait lets the fade start first; GameManager.LoadMenu then waits another second
		// before loading, so the menu appears about 15 seconds after start.
		yield return new WaitForSeconds(0.1f);

		GameEventManager.TriggerGameMenu();
	}
}
