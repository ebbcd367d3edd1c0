/*
 * A variant of Grenade that travels with the player. On contact it moves the object it hit to x =
 * 400, spawns an explosion, destroys itself and plays the sound, but broadcasts no car-destroy
 * message.
 */
using UnityEngine;

public class ParticleBomb : Grenade {
	// Use this for initialization
	void Start () {
		playerScript = GameObject.Find("Player").GetComponent<Moto>();
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward * Time.deltaTime * playerScript.forwardMoveSpeed);
	}
	
	void OnCollisionEnter (Collision collision) {
		Vector3 pos = collision.transform.position;
		// Only x changes, so the hit object keeps its y and z.
		pos.x = 400f;
		
		collision.transform.position = pos;
		
		Instantiate(explosionObj, collider.transform.position, Quaternion.identity);
		Destroy(gameObject);
		Messenger.Broadcast("PlayBaoZhaMusic");
	}
}
