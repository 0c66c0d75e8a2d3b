/*
 * On trigger contact the entering object is destroyed; if it is tagged Books, a success is
 * recorded and the rate recalculated first, and the level advances once the controller reports
 * completion.
 */
using UnityEngine;

public class DestroyByContact : MonoBehaviour {

	private GameController gameController;

	// Use this for initialization
	void Start () {
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameController");
		if (gameControllerObject != null)
		{
			gameController = gameControllerObject.GetComponent <GameController>();
		}
		if (gameController == null)
		{
			Debug.Log ("Cannot find 'GameController' script");
		}
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Books")
		{
			gameController.AddSuccess();
			gameController.CalculateRate();
			
			if (gameController.IsLevelCompleted()) {
				gameController.NextLevel();
			}			
		}
		
		Destroy (other.gameObject);			
	}
	
}
