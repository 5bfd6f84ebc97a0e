using UnityEngine;

public class dist : MonoBehaviour

{
	public GameObject Enemy_object; // hold the enemy object

	public float active_distance; //the distance where the object become active
 
	// Use this for initialization
	void Start ()
	{
	
	} 
	
	// Update is called once per frame
	void Update () {


		// Shows the enemy only within active_distance of the object named Player, which must
		// exist.
		if (Enemy_object != null){
		if(Vector3.Distance(transform.position, GameObject.Find("Player").transform.position)<=active_distance)
					  {
		      Enemy_object.SetActive(true);
						}
			else {
			Enemy_object.SetActive(false);
		}
					 
		}
	}

}
