/*
 * Moves a projectile toward targetPos each physics step and probes a small sphere around it for
 * the nearest collider. On first contact it stops the animation and CheckHit acts on the
 * collider's tag: Target hits score by distance and show a floating score text, Victim hits cost a
 * try, and board hits stick the projectile to the board. Once hit, fallAfter counts down, or is
 * cut short when the GameBoard's resetLevel is set, and FallOff then detaches the projectile and
 * enables its Fall component. Start needs an object tagged "GameBoard" that carries a GameBoard
 * component.
 */
using UnityEngine;
using System.Collections;

public class Weapon : MonoBehaviour {
	public Transform target;
	public Vector3 targetPos;
	public Vector3 targetScale = new Vector3(0.9f, 0.9f, 0.9f);
	public float moveSpeed;
	public string targetName;
	public Transform bonusScoreEffect;

	private Transform tfm;
	public bool hit = false;

	private Transform gameBoard;
	private GameBoard gameBoardScript;
	private Animation cAnimation;

	private float hitRadius;
	public float hitDistance = 99999f;
	private int bonus;

	public float fallAfter = 5f;
	public AudioClip audioHit;
	public AudioClip audioBullseye;

    void Awake ()
    {
		tfm = transform;
	}

	// Use this for initialization
	void Start ()
    {
		// Requires an active object tagged GameBoard with a GameBoard component; otherwise these
		// lookups fail with a null reference.
		gameBoard = GameObject.FindWithTag("GameBoard").GetComponent<Transform>();
		gameBoardScript = gameBoard.GetComponent<GameBoard>();
		
		cAnimation = GetComponentInChildren<Animation>();
		if (!cAnimation)
		{
			cAnimation = GetComponent<Animation>();
        }
		
		hitRadius = 0.03f;

		// Only instantiated dart clones get a looping reverse spin at speed -2 and a fixed move
		// speed of 6, overriding any inspector value.
		if (gameObject.name == "Dart(Clone)")
		{
			cAnimation["DartSpin"].wrapMode = WrapMode.Loop;
			cAnimation["DartSpin"].speed = -2f;
			moveSpeed = 6f;
		}
	}
		
	void OnDrawGizmos ()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(tfm.position, hitRadius);
	}

	/// <summary>
	/// Returns the transform of the closest collider overlapping the sphere, or null when none
	/// overlap; on equal distances the first one found is kept.
	/// </summary>
	Transform FindNearestEnemyInSphere(float radius)
	{
		float closestDistance = Mathf.Infinity;
		Transform overlap = null;

		Collider[] enemies = Physics.OverlapSphere(tfm.position, radius);

		foreach (Collider i in enemies)
		{
			if (i != null)
			{
				float newDistance = Vector3.Distance(tfm.position, i.transform.position);
				if (newDistance < closestDistance)
				{
					closestDistance = newDistance;
					overlap = i.transform;
				}
			}
		}
		return overlap;
	}

	void FixedUpdate ()
	{
		if (hit == false)
		{
			// Inside FixedUpdate, Time.deltaTime is the fixed step, so moveSpeed 6 with a 0.02 s
			// step moves 0.12 units per step; MoveTowards never overshoots targetPos.
			float step = moveSpeed * Time.deltaTime;
			tfm.position = Vector3.MoveTowards(tfm.position, targetPos, step);

			Transform overlap = FindNearestEnemyInSphere(hitRadius);
			
			if (overlap != null && hit == false)
			{
				hit = true;
				target = overlap;
				targetName = overlap.tag;
				cAnimation.Stop();
				CheckHit();
			} else
			{
				// MoveTowards lands exactly on targetPos, so the zero test is reached; arriving
				// with nothing hit makes the projectile fall.
				if (Vector3.Distance(tfm.position, targetPos) == 0 && target == null)
				{
					FallOff();
				}
			}
		} else
		{
			// With fallAfter 5 and a 0.02 s step, the countdown lasts about 250 steps; a level
			// reset sets it to zero so a later step can fall off.
			if (fallAfter > 0f)
			{
				fallAfter -= Time.deltaTime;
				if (gameBoardScript.resetLevel == true)
				{
					fallAfter = 0f;
				}
			} else
			{
				if (fallAfter < 0 || gameBoardScript.resetLevel == true)
				{
					fallAfter = 0f;
					FallOff();
				}
			}
		}
	}

    /// <summary>
    /// Acts on the tag copied from the overlapped collider; any tag not listed here does nothing.
    /// </summary>
    void CheckHit ()
    {
		switch (targetName)
		{
			case ("Target"):
				Target targetGO = target.gameObject.GetComponent<Target>();
				// The targetHit flag lets only the first projectile score on a given Target.
				if (targetGO.targetHit == false)
				{
					targetGO.targetHit = true;
					
					StartCoroutine(targetGO.HitTarget());
					Transform bonusHit = Instantiate(bonusScoreEffect, tfm.position, Quaternion.identity) as Transform;
					// The integer overload returns a whole-number tilt from -30 to 29 degrees.
					float rnd = Random.Range(-30, 30);
					bonusHit.localEulerAngles = new Vector3(0f, 0f, rnd);


					bonusHit.GetComponent<TextMesh>().text = "0";
						// Distance in hundredths of a unit, rounded, with z dropped by Vector2:
						// 0.012 or less gives 0 or 1 (bullseye), 0.018 gives 2 (great), any other
						// value scores as good. Bonuses scale by game level.
						hitDistance = Mathf.Round(Vector2.Distance(target.position, tfm.position)*100);
					bonus = 0;
					if (hitDistance <= 1)
					{
						bonus = GameManager.instance.bullsEyeScore * GameManager.instance.gameLevel;
						GameEventManager.TriggerGameScoreUpdate(bonus);
						GameEventManager.TriggerGameAnimateScore(bonus);
						bonusHit.GetComponent<TextMesh>().text = bonus.ToString();
						bonusHit.renderer.material.color = new Color(1f, 1f, 0f, 1f);
						bonusHit.localScale = bonusHit.localScale * 2f;
						AudioHelper.CreatePlayAudioObject(audioBullseye, 1f, false, "BullsEye Audio");
					} else
					if (hitDistance == 2)
					{
						bonus = GameManager.instance.greatScore * GameManager.instance.gameLevel;
						GameEventManager.TriggerGameScoreUpdate(bonus);
						GameEventManager.TriggerGameAnimateScore(bonus);
						bonusHit.GetComponent<TextMesh>().text = bonus.ToString();
						bonusHit.renderer.material.color = new Color(1f, 0.8f, 0, 1f);
						bonusHit.localScale = bonusHit.localScale * 1.6f;
					} else {
						bonus = GameManager.instance.goodScore * GameManager.instance.gameLevel;
						GameEventManager.TriggerGameScoreUpdate(bonus);
						GameEventManager.TriggerGameAnimateScore(bonus);
						bonusHit.GetComponent<TextMesh>().text = bonus.ToString();
						bonusHit.renderer.material.color = new Color(1f, 0.6f, 0, 1f);
						bonusHit.localScale = bonusHit.localScale * 1.2f;
					}
					// Parenting to the board makes the stuck projectile follow the board's
					// movement.
					tfm.parent = gameBoard;

					AudioHelper.CreatePlayAudioObject(audioHit, 1f, false, "Dart Hit Audio");
				}
				break;
			case ("Victim"):
				FallOff();

				GameEventManager.TriggerGameTriesUpdate(-1);
				// The hurt sound plays only if playerTries is non-zero when read here.
				if (GameManager.instance.playerTries != 0)
				{
					GameEventManager.TriggerEntitySoundPlayRandomHurt();
				}
				break;
			case ("GameBoard"):
		    	tfm.parent = gameBoard;
                audio.PlayOneShot(audioHit);
		    	break;
			case ("GameBoardCollider"):
		    	tfm.parent = gameBoard;
                audio.PlayOneShot(audioHit);
		    	break;
			case ("Untagged"):
		    	Destroy(gameObject);
		    	break;
		}
	}

	/// <summary>
	/// Waits 0.04 s, then falls off only if no target was recorded and targetName is empty.
	/// </summary>
	IEnumerator YieldBeforeFallOff()
	{
		yield return new WaitForSeconds(0.04f);
		if (target == null && targetName == string.Empty)
		{
			FallOff();
		}

		yield return null;
	}

	/// <summary>
	/// Detaches first so the projectile stops following its parent; requires a Fall component on
	/// this object.
	/// </summary>
	public void FallOff()
	{
		tfm.parent = null;
		tfm.GetComponent<Fall>().enabled = true;
	}
}
