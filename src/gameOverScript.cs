using UnityEngine;

public class gameOverScript : MonoBehaviour {
	
	private bool gameOver2;
	private bool oneTime;
	// Use this for initialization
	void Start () {
		gameOver2 = false;
		oneTime = true;
	}

		/// <summary>
		/// Game over is flagged only while a head stays in the trigger after the 2-second delay has
		/// set gameOver2.
		/// </summary>
		void OnTriggerStay(Collider other){
		if (other.gameObject.tag == "head")
		{
				Invoke ("GameFinished", 2f);

				if(gameOver2){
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
			gameOver2 = false;
		}
	}

	void GameFinished()
	{
		Debug.Log ("GameFinished");
		gameOver2 = true;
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
