using UnityEngine;

public class TrafficHit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other){

		// Only objects tagged traffic fail the level; the flag stays set until something else
		// clears it.
		if (other.gameObject.CompareTag ("traffic")) {

			Debug.Log ("collided with traffic !!!!");
			GameConstants.LevelFailed = true;
		}



	}

}
