/// <summary>
/// Enums shared by the game's scripts.
/// </summary>
public enum eSceneState
{
	Main_Menu_Scene,
	Vehicle_Selection_Scene,
	Level_Selection_Scene,
	GamePlay_Scene
}

public enum eVehicleType
{
	bus1 = 1,
	bus2 = 2
}

public enum eSteerMode
{
	SteeringWheel = 1,
	Steering_Button = 2,
	Steering_Tilt = 3
}

public enum eEnvoirnments
{
}
