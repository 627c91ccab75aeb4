/*
 * Warning-zone trigger: when a Vehicle or Player enters, it picks a message by this object's tag
 * and raises ObjectiveDialogeEvent, advising the player to leave the vehicle only in the Vehicle
 * case. If the parent has the same tag, the parent is hidden too, and the zone then disables
 * itself so each warning shows once. Colliders with any other tag are ignored.
 */
using UnityEngine;

public class DangerCheckPointsInfo : MonoBehaviour {
	bool enter;

	void OnTriggerEnter(Collider coll)
	{
		if(coll.gameObject.tag=="Vehicle")
		{
			if(this.tag=="rhinobullowarea")
			{
			EventManager.ObjectiveDialogeEvent(true,"You are entering Rhinos and Bulls Area. You should get off the vehicle if your hunt target is rhinos or Bulls, and prepare yourself!");
				// Hiding a parent with the same tag also turns off the sibling zones of that area,
				// so entering one of them covers the rest.
				if(this.transform.parent.tag == "rhinobullowarea")
				{
					this.transform.parent.gameObject.SetActive(false);
				}
			}
			else if(this.tag=="wolfarea")
			{
				EventManager.ObjectiveDialogeEvent(true,"You are entering Wolves Area. You should get off the vehicle if your hunt target is wolf, and prepare yourself!");
				if(this.transform.parent.tag == "wolfarea")
				{
					this.transform.parent.gameObject.SetActive(false);
				}
			}
			else if(this.tag=="foxarea")
			{
				EventManager.ObjectiveDialogeEvent(true,"You are entering Foxes and Wolves Area. You should get off the vehicle if your hunt target is Fox or Wolf, and prepare yourself!");
				if(this.transform.parent.tag == "foxarea")
				{
					this.transform.parent.gameObject.SetActive(false);
				}
			}
			else if(this.tag=="tigerarea")
			{
				EventManager.ObjectiveDialogeEvent(true,"You are entering Tigers and Panthers Area. You should get off the vehicle if your hunt target is Tigers or Panthers, and prepare yourself!");
				if(this.transform.parent.tag == "tigerarea")
				{
					this.transform.parent.gameObject.SetActive(false);
				}
			}
			// Runs even when the tag matches none of the four areas, so such a zone still switches
			// itself off without showing a message.
			this.gameObject.SetActive(false);
		}else if(coll.gameObject.tag=="Player")
		{
			if(this.tag=="rhinobullowarea")
			{
				EventManager.ObjectiveDialogeEvent(true,"You are entering Rhinos and Bulls Area. Prepare yourself, if your hunt target is rhinos or Bulls.");
				if(this.transform.parent.tag == "rhinobullowarea")
				{
					this.transform.parent.gameObject.SetActive(false);
				}
			}
			else if(this.tag=="wolfarea")
			{
				EventManager.ObjectiveDialogeEvent(true,"You are entering Wolves Area. Prepare yourself, if your hunt target is wolf.");
				if(this.transform.parent.tag == "wolfarea")
				{
					this.transform.parent.gameObject.SetActive(false);
				}
			}
			else if(this.tag=="foxarea")
			{
				EventManager.ObjectiveDialogeEvent(true,"You are entering Foxes and Wolves Area. Prepare yourself, if your hunt target is Fox or Wolf.");
				if(this.transform.parent.tag == "foxarea")
				{
					this.transform.parent.gameObject.SetActive(false);
				}
			}
			else if(this.tag=="tigerarea")
			{
				EventManager.ObjectiveDialogeEvent(true,"You are entering Tigers and Panthers Area. Prepare yourself, if your hunt target is Tigers or Panthers.");
				if(this.transform.parent.tag == "tigerarea")
				{
					this.transform.parent.gameObject.SetActive(false);
				}
			}
			this.gameObject.SetActive(false);
		}
	}
}
