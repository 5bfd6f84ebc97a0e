using UnityEngine;

public class gameOverScript : MonoBehaviour {
	
	private bool gameFinished;
	private bool oneTime;
	// Use this for initialization
	void Start () {
		gameFinished = false;
		oneTime = true;
	}

		/// <summary>
		/// Game over is flagged only while a head stays in the trigger after the 2-second delay has
		/// set gameFinished.
		/// </summary>
		void OnTriggerStay(Collider other){
		if (other.gameObject.tag == "head")
		{
				Invoke ("GameFinished", 2f);

				if(gameFinished){
				Debug.Log("GameOver");
				GameObject.Find("FPSCamera").GetComponent<GamePlay>().gameOver = true;
				}
		}
	}

	/// <summary>
	/// A head that leaves before the delay cancels it, so a later touch starts the 2 seconds afresh.
	/// </summary>
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "head")
		{
			CancelInvoke ("GameFinished");
			gameFinished = false;
		}
	}

	void GameFinished()
	{
		Debug.Log ("GameFinished");
		gameFinished = true;
	}

	// Update is called once per frame

	void Update () {
		// Needs an object named FPSCamera with GamePlay. After game over, the trigger is switched
		// off.
		if(GameObject.Find("FPSCamera").GetComponent<GamePlay>().gameOver){
			this.gameObject.collider.enabled = false;
		}
	}
}
