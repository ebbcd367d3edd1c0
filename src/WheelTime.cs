using UnityEngine;

public class WheelTime : MonoBehaviour {
	
	Moto player;
	private float startTime;
	
	// Use this for initialization
	void Start () 
	{
		// Needs an object named Player with a Moto component in the scene.
		player = GameObject.Find("Player").GetComponent<Moto>();
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Reads the player's current speed every frame, so it keeps pace when the speed changes.
		transform.Translate(Vector3.forward*Time.deltaTime*player.forwardMoveSpeed);
		//Destroy the object which has been alive for 3 seconds
		if((Time.time - startTime)>3)
		{
		Destroy(gameObject);
		}
	}
}
