using UnityEngine;

public class SafariJeepWorking : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "Parking")
        {
            // The trigger is disabled on first contact so the dialog shows only once.
            coll.gameObject.SetActive(false);
			EventManager.ObjectiveDialogeEvent (true,"Get off the jeep for hunting");
        }
    }
}
