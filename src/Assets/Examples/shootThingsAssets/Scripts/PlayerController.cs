/*
 * Fires a random shot prefab from the spawn point while Fire1 is held, rate-limited by fireRate
 * and allowed only while the tagged GameController reports shots left and no restart or pause;
 * each shot is reported to it.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public GameObject[] playerShots;
	public Transform playerSpawn;
	public float fireRate;
	private float nextFire;
	private GameController gameController;

	// Use this for initialization
	void Start () {
		
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		
		
		if (gameControllerObject != null) {
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		if (gameController == null) {
			Debug.Log ("Cannot find 'GameController' script");
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Integer Random.Range excludes the upper bound, so any prefab index can be picked.
		GameObject playerShot = playerShots[Random.Range(0,playerShots.Length)];
		
		if(Input.GetButton("Fire1")&& Time.time > nextFire && gameController.HasShots() && !gameController.restart && !gameController.pauseLevel){
			// With fireRate 0.25 at time 10, the next shot waits until after 10.25.
			nextFire = Time.time + fireRate;
			Instantiate(playerShot, playerSpawn.position, playerSpawn.rotation);		
			gameController.AddShoot();			
		}
	}
}
