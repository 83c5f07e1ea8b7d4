/*
 * Turns presses and clicks on a button into game events or menu link calls, chosen by bType. Mouse
 * down and up set the static MouseControl.fingerOverButton flag, so MouseControl stops firing
 * darts while a button is held.
 */
using UnityEngine;

public class GameButtons : MonoBehaviour {
	
	public enum ButtonType { PLAY, PAUSE, MENU, SCORES, SCORESRESET, NEXT, PREVIOUS, LEVELSELECT, WEAPONSELECT, HELP, URL_LANLAZA, URL_JALDEVIA, URL_PELVEBEX, URL_IOS}
	public ButtonType bType;
	
	/// <summary>
	/// Shared by every button, it holds the value returned by the last weapon select press.
	/// </summary>
	public static int weaponNumber = 0;
	
	//when the mouse is down
	void OnMouseDown () {
		
		MouseControl.fingerOverButton = true;
	}
	
	//when the mouse is released
	void OnMouseUp () {

		MouseControl.fingerOverButton = false;
	}

	//handle main sprite buttons after pressed
	void OnPress(bool isPressed){
		
		// Weapon select acts on the press itself, not on release, and has no case in OnClick.
		if(bType == ButtonType.WEAPONSELECT){
			
			if(isPressed){
			
				weaponNumber = GameEventManager.TriggerWeaponSelect();	
				GameEventManager.TriggerWeaponSet();
			}
		}
	}
	
	public void OnClick(){
		
		// Each handled type calls exactly one event trigger or one GameManager link method; types
		// without a case do nothing on click.
		switch(bType){
		case ButtonType.PLAY:
			GameEventManager.TriggerGameStart();
			break;
		case ButtonType.PAUSE:
			GameEventManager.TriggerGamePause();
			break;
		case ButtonType.MENU:
			GameEventManager.TriggerGameMenu();
			break;
		case ButtonType.SCORES:
			GameEventManager.TriggerGameLeaderBoard();
			break;
		case ButtonType.SCORESRESET:
			GameEventManager.TriggerScoreReset();
			break;
		case ButtonType.NEXT:
			GameEventManager.TriggerGameLevelNext();
			break;
		case ButtonType.PREVIOUS:
			GameEventManager.TriggerGameLevelPrevious();
			break;
		case ButtonType.LEVELSELECT:
			GameEventManager.TriggerGameLevelSelect();
			break;
		case ButtonType.HELP:
			GameEventManager.TriggerGameHelp();
			break;
		case ButtonType.URL_PELVEBEX:
			GameManager.instance.ClickedPELVEBEX();
			break;
		case ButtonType.URL_IOS:
			GameManager.instance.ClickediTunesLink();
			break;
		case ButtonType.URL_JALDEVIA:
			GameManager.instance.ClickedJaldevia();
			break;
		case ButtonType.URL_LANLAZA:
			GameManager.instance.ClickedLanlaZaGames();
			break;
		}
	}
}
