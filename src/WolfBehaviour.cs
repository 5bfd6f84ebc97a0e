/*
 * Makes the wolf run to the object tagged "dead" once the enimieslength component in the scene
 * reports one enemy left, then freeze it there and play its howl. The wolf moves at 9 units per
 * second until it is within 3 units, then freezes. If the static complete flag is already set, the
 * wolf's rigidbody is frozen instead of the run animation being played.
 */
using UnityEngine;

public class WolfBehaviour : MonoBehaviour 
{
	public bool startRunning;

	public AnimationClip howlWolf;
	public enimieslength enemies;
	public Gun gunScript;

	void Start () 
	{
		enemies = FindObjectOfType(typeof(enimieslength)) as enimieslength;
		startRunning = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// startRunning is never cleared in Update, so once set the wolf keeps chasing even if the
		// count changes.
		if (enemies.enemiesLeft == 1)
			startRunning = true;


		if (startRunning) {			

			rigidbody.constraints = RigidbodyConstraints.None;
			// This lookup runs every frame and needs an object tagged "dead"; if none exists, dead
			// is null and the next line throws.
			GameObject dead = GameObject.FindGameObjectWithTag("dead");
			Transform deadTransform = dead.transform;
			Debug.Log (deadTransform);
			float dist = Vector3.Distance(gameObject.transform.position, deadTransform.transform.position);
			if (dist > 3f)
			{
				if (!enimieslength.complete)
				{
					gameObject.animation.Play ("run");	
				}

				else if (enimieslength.complete)
				{
					Debug.Log ("Not Complete");
					rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
				}

				transform.LookAt(dead.transform);
				gameObject.transform.forward = deadTransform.transform.position - gameObject.transform.position;
				// The move goes along local forward and is scaled by frame time, so at 60 fps each
				// frame moves 0.15 units.
				transform.Translate (Vector3.forward * 9f * Time.deltaTime);
			}

			else { 
				Debug.Log ("Freez Positions");	
				gameObject.animation.Play ("howl");
				rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
			}
		}
				
	}
}
