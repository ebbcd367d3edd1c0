/*
 * A projectile that keeps pace with the player. On its first collision it broadcasts its z so cars
 * can react, spawns an explosion, destroys itself and signals the explosion sound.
 */
using UnityEngine;

public class Grenade : MonoBehaviour {

	public GameObject explosionObj;
	protected Moto playerScript;
	
	// Use this for initialization
	void Start () {
		// Throws if no object named Player with a Moto exists.
		playerScript = GameObject.Find("Player").GetComponent<Moto>();
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward * Time.deltaTime * playerScript.forwardMoveSpeed);
	}
	
	void OnCollisionEnter (Collision collision) {
		Messenger<float>.Broadcast("grenadeDestroyCars",this.transform.position.z);
		Instantiate(explosionObj, collider.transform.position, Quaternion.identity);
		Destroy(gameObject);
		Messenger.Broadcast("PlayBaoZhaMusic");
	}

}
