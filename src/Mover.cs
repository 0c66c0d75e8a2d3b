/*
 * Launches the body forward at speed once, then each frame turns it about the Y axis at a random
 * rate between rotationMin and rotationMax degrees per second.
 */
using UnityEngine;

public class Mover : MonoBehaviour {

	public float speed;
	public float rotationMin;
	public float rotationMax;
									
	void Start () {
		rigidbody.velocity = transform.forward * speed ;
	}
	
	
	void Update() {
		Vector3 rotation = new Vector3(0, Random.Range(rotationMin, rotationMax), 0);
		Quaternion deltaRotation = Quaternion.Euler(rotation * Time.deltaTime);
		rigidbody.MoveRotation(rigidbody.rotation * deltaRotation);		
	}
}
