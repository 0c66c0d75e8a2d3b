using UnityEngine;

public class TargetMover : MonoBehaviour {
	public float speed;
	public float rotationMin;
	public float rotationMax;

	// Use this for initialization
	void Start () {
		rigidbody.velocity = transform.right * speed;		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(rigidbody.position.x > 7.5f){
			rigidbody.velocity = -transform.right * speed;	
		}
		
		if(rigidbody.position.x < -7.5f){
			rigidbody.velocity = transform.right * speed;	
		}
	}
}
