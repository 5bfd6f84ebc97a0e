using UnityEngine;

//This script is for when the robots reach a certain position they should no longer patrol
//This also initiates the final wolf boss 
public class StopPatrolling : MonoBehaviour {

	//The object to disable when they reach that certain area
	public GameObject enemy;
	//For setting if the Robots are to start spinning again which occurs when the Wolf is dead
	public bool patrolChange = false;
	//once test to check if the Player is in this certain area.
	public bool oneTime = false;
	//Game object for the final boss in the final scene
	public GameObject boss;

	//-------------------------------------------------------
	//Function that allows patrolChange to be changed
	void ChangePatrol()
	{
		patrolChange = true;
	}
	//-------------------------------------------------------

	void Start () {
		// Starting true lets the robots patrol until the player enters this area.
		patrolChange = true;
		oneTime = true;
	}

	//-------------------------------------------------------
	//When the player dies of the wolf initiates the end of the game
	void gameOver()
	{
		GameObject.Find("FPSCamera").GetComponent<GamePlay>().gameOver = true; 
	}
	//-------------------------------------------------------

	//-------------------------------------------------------

	//Once the player reaches the top of the Mountain and the game has got to the last level
	//when the player defeats the Dragon they win by completing objective
	void Update()
	{
		if(Application.loadedLevelName == "finalscene" && FPSInputController.attack == true && oneTime == true)
		{
			// While the conditions hold, another gameOver is queued every frame. The first one
			// fires after 3 seconds.
			Invoke("gameOver",3);
		}
	}
	//-------------------------------------------------------

	//-------------------------------------------------------

	//When thr player actually reaches this area this script will actually run once
	void OnTriggerStay()
	{
		//If it is third level do not allow the bots to patrol since they are not placed in the next scene
		if(Application.loadedLevelName == "finalscene" && oneTime)
		{
			// OnTriggerStay repeats while the player stays inside; oneTime, cleared below, queues
			// ChangePatrol once, 4 seconds after the player enters.
			Invoke("ChangePatrol",4);
		}
		//The final scene once you reach where the wolf is this changes is done db11 and db12 the demons and the fairy will not rotate
		if(Application.loadedLevelName == "finalscene 1")
		{
			//The dragon activated and the werewolf(db13) de-activated allowing for the start of the final boss fight.
			enemy.SetActive(true);
			// The dragon is switched on and the boss object switched off before the fly order.
			boss.SetActive(false);
			//The dragon flys around as well in preset order that is replicated in the script
			GameObject.Find("Apache").GetComponent<Fly>().fly = true;
		}
		
		// Nothing here sets this back to true, so Update's game-over check stops once the player
		// has entered.
		oneTime = false;

		//When the player kills the wolf certain bots are made to stop rotating so they are no longer of any threat
		if(FPSInputController.attack == false)
		{
			patrolChange = false;
		}

		//If attack is made allow the bots to carry on rotating
		if(FPSInputController.attack == true)
		{
			patrolChange = true;
		}
	}
	//-------------------------------------------------------
}
