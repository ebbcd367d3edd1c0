using UnityEngine;

public class Rotate1 : MonoBehaviour {
	
	public float rotSpeed = 1f;
	
	// Use this for initialization
	void Start () 
	{
		Messenger.AddListener("SpeedUp",SpeedUp);
		Messenger.AddListener("SpeedDown",SpeedDown);
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The spin rate changes only when SpeedUp or SpeedDown arrives.
		transform.RotateAroundLocal (Vector3.right,Time.deltaTime*rotSpeed);
	}
	
	public void SpeedUp()
	{
		// Fixed rates rather than increments, so repeated events do not add up.
		rotSpeed = 20;
	}
	
	public void SpeedDown()
	{
		rotSpeed = 10;
	}
}
