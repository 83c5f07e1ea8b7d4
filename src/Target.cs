/*
 * Grows a target from small to full size and enables its collider only at full size. On HitTarget
 * it shrinks back and reports to the GameBoard. The grow runs at start and again on each
 * EntityScaleTargetUp event.
 */
using UnityEngine;
using System.Collections;

public class Target : MonoBehaviour {
	
	public GameBoard gBoard;
	public float scaleTarget = 2.5f;
	
	[HideInInspector]
	public bool targetHit;
	
	private Transform tfm;
	
	#region Callbacks and Messages										// Callbacks, events and messages
	void OnEnable (){													// Called When Script is Enabled 
		GameEventManager.EntityScaleTargetUp += OnScaleTargetUp;
	}
	void OnDisable (){													// Called When Script is Disabled 
		GameEventManager.EntityScaleTargetUp -= OnScaleTargetUp;
	}
	#endregion
	
	void Start () {
		tfm=transform;
		tfm.localScale = new Vector3(.1f,.1f,1f);
		StartCoroutine( ScaleTargetUp() );
	}
	
	public void OnScaleTargetUp(){
		StartCoroutine( ScaleTargetUp() );
	}

	
	#region Sizing										// Changing Target size (wait to some size)
	IEnumerator ScaleTargetUp() {
		targetHit=false;
		// scaleTarget is reset to 2.5 on every grow, so any value set in the inspector is
		// replaced.
		scaleTarget=2.5f;
	    while (true) {
	        float step = 20 * Time.deltaTime;
	        tfm.localScale = Vector3.MoveTowards(tfm.localScale, new Vector3(scaleTarget, scaleTarget, 1f), step);
	        // MoveTowards lands exactly on the target once it is within one step, so the exact
	        // comparison ends the loop. Growing from 0.1 to 2.5 at 20 units a second takes about
	        // 0.12 s.
	        if (tfm.localScale.x ==scaleTarget) { break; }
	        yield return new WaitForSeconds(.01f);
	    }
		
		collider.enabled=true;
		
		

		yield return null;
	}
	#endregion
	
	
	
	
	
	#region Sizing										// Changing Target size (wait to some size)
	public IEnumerator HitTarget() {
		
		// Disabling the collider first keeps the target from being hit again while it shrinks.
		collider.enabled=false;
	    while (true) {
	        float step = 40 * Time.deltaTime;
	        tfm.localScale = Vector3.MoveTowards(tfm.localScale, new Vector3(.1f, .1f, 1f), step);
	        if (tfm.localScale.x == .1f) { break; }
	        yield return new WaitForSeconds(.01f);
	    }
		
		// The CheckTargets coroutine is started on this Target, so it belongs to this object and
		// stops if the object is deactivated or destroyed.
		StartCoroutine(gBoard.CheckTargets());

		yield return null;
	}
	#endregion
}
