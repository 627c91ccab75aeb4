/*
 * Shows the open-door button while this body touches an object tagged Vehicle, and hides it when
 * that contact ends.
 */
using UnityEngine;

public class FpsPlayer_GamePlayTask : MonoBehaviour
{
	public GameObject OpenDoorBtn;

	void OnCollisionEnter( Collision coll)
	{
		if (coll.gameObject.CompareTag("Vehicle")){
			OpenDoorBtn.SetActive(true);
		}

	}
	void OnCollisionExit(Collision coll)
	{
		if (coll.gameObject.CompareTag("Vehicle")){
			OpenDoorBtn.SetActive(false);
		}

	}
}
