/*
 * Stops a traffic car while any object tagged Vehicle is inside its trigger: entering sets the
 * NavMeshAgent speed to zero and stops the wheels turning.
 */
using UnityEngine;

public class TrafficWorking : MonoBehaviour
{
	int currentpoint;
	int vehiclesInside;
	public WheelRotation[] wheels;

	void Start () 
	{
		
	}

	void OnTriggerEnter(Collider coll)
	{
		Debug.Log ("trigger with : " + coll.gameObject.tag);
		if (coll.gameObject.tag == "Vehicle") 
		{
			vehiclesInside++;
			currentpoint= GetComponent<SWS.navMove>().currentPoint;
			GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 0f;

			for (int i = 0; i < wheels.Length; i++) {
				wheels[i].enabled = false;	
			}
		}	
	}



	void OnTriggerExit(Collider coll)
	{
		// Because overlaps are counted, the car restarts at speed 5 only when the last vehicle
		// leaves. For example, if two vehicles enter and one exits, the count is 1 and the car
		// stays stopped.
		if (coll.gameObject.tag == "Vehicle" && --vehiclesInside == 0) 
		{
			currentpoint= GetComponent<SWS.navMove>().currentPoint;
			GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 5f;

			for (int i = 0; i < wheels.Length; i++) {
				wheels[i].enabled = true;	
			}
		}
	}

}
