/*
 * Hooks SetPlayerTarget to EventManager.SwitchControlsEvent for as long as the component is
 * enabled.
 */
using UnityEngine;

public class MapManager : MonoBehaviour
{
	public bl_MiniMap minimap;

	public GameObject _vehicles;

	void OnEnable()
	{
		EventManager.SwitchControlsEvent += SetPlayerTarget;
	}

	void OnDisable()
	{
		EventManager.SwitchControlsEvent -= SetPlayerTarget;
	}

	void SetPlayerTarget(int Vehicle)
	{
	}
}
