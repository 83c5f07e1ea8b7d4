/*
 * Fires a dart at whatever the mouse clicks, unless the game is paused or a button is held, and
 * enforces a minimum delay between shots.
 */
using UnityEngine;

public class MouseControl : MonoBehaviour {
	
	public Transform dart;
	public Camera mCamera;
	
	Transform weapon;
	bool isPaused = false;
	
	Weapon weaponScript;
	public static string touchedObject;
	public static bool fingerOverButton;
	
	Ray ray;
	RaycastHit hit;
	public float rayDistance=100;
	int layerMask1=2;//IGNORE RAYCAST
	int layerMask2=10;//ANIMALS/ITEMS
	
	int finalMask;
	
	[HideInInspector] public float delayCount;	
	public float delay=0.75f;

	//game events
	void OnEnable(){
		GameEventManager.GamePause += OnPauseGame;
		GameEventManager.GameUnPause += OnUnPauseGame;		
	}
	
	void OnDisable(){
		GameEventManager.GamePause -= OnPauseGame;
		GameEventManager.GameUnPause -= OnUnPauseGame;	
	}
	
	void Update () {

		// Pausing or holding a button resets the count, so the full delay must pass again
		// afterwards.
		if(isPaused == true || fingerOverButton == true){
			delayCount = 0;
			return;
		}

		delayCount+=Time.deltaTime;

		if(delayCount>=delay)	{

			if(Input.GetMouseButtonDown(0))	{
				delayCount = 0;//reset delay count
							
				RaycastHit hit;
				Ray ray=mCamera.ScreenPointToRay(Input.mousePosition);
				
				// Layers 2 and 10 give bits 4 and 1024; inverting their sum 1028 lets the ray hit
				// every other layer.
				finalMask=~(( 1 << layerMask1) | (1 << layerMask2));
				
				if(Physics.Raycast(ray,out hit, rayDistance, finalMask )) {
					
					// The dart starts at the ray's origin on z = -5 and is given the hit point as
					// its target.
					weapon=Instantiate(dart,new Vector3(ray.origin.x,ray.origin.y,-5),Quaternion.identity) as Transform;
					weaponScript=weapon.GetComponent<Weapon>();
					weaponScript.targetPos=hit.point;
				}
			}
		}
	}
	
	public void OnPauseGame() {
		
		isPaused = true;
	}
	
	public void OnUnPauseGame() {
		
		isPaused = false;
	}
	
}
