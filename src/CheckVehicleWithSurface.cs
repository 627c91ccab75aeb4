/*
 * Raises BusDownEvent with true when this object touches a side-tagged trigger or anything tagged
 * Vehicle, and with false when a Vehicle collision ends; other tags are ignored.
 */
using UnityEngine;

public class CheckVehicleWithSurface : MonoBehaviour {

	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag=="leftside" || coll.gameObject.tag=="rightside" ||coll.gameObject.tag=="Vehicle")
		{EventManager.BusDownEvent(true);

		}

	}
	void OnCollisionEnter(Collision coll)
	{
		if(coll.gameObject.tag=="Vehicle")
		{EventManager.BusDownEvent(true);

		}
	}
	void OnCollisionExit(Collision coll)
	{
		if(coll.gameObject.tag=="Vehicle")
		{EventManager.BusDownEvent(false);

		}
	}
}
