using UnityEngine;

/// <summary>
/// Moves its object 100 units forward once at start. Update does nothing.
/// </summary>
public class MotoAnim : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.Translate(Vector3.forward * 100);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
