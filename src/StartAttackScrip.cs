using UnityEngine;

public class StartAttackScrip : MonoBehaviour {
	//Where we will start the attack animation or if player gets close 
	//play nosebite animation and plays the SheepDeath Animation
	private GameObject Sheep;
	private Transform Wolf;
	
	private SheepDeath sheepDeath;

	void Start () {
		Sheep = GameObject.Find("SHEEP");
		Wolf = gameObject.transform;
		//Reference to SheepDeath Script
 		sheepDeath =  FindObjectOfType(typeof(SheepDeath)) as SheepDeath;
	}

	//Distance less than 5 so Player must get Close
	//Wolf Sets patrol script to false so it stays in place
	void Update () {
		// This check runs every frame, so while the sheep is within 5 units the bite, patrol
		// shutdown and sheep death all repeat each frame.
		float distance = Vector3.Distance(Sheep.transform.position, Wolf.position);
		if(distance < 5){
			gameObject.animation.Play("standBite",PlayMode.StopAll);
			// Enables animation holding because script is sending position to wolf who looks straight backwards and would 
			//always be not animating biting.
			gameObject.GetComponent<PatrolBehavior1>().enabled = false;
			// calls SheepDeath to play its animation involving it flipping to its back.
			sheepDeath.DeathAnimation();
			// Freezing every position and rotation axis stops physics from pushing the wolf out of
			// the bite pose.
			gameObject.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}
	}
}
