using UnityEngine;

//Camera orbit settings
//Orbit around the full 360 horizontal
//Orbit vertically in a range from minVerticalAngle to maxVerticalAngle
//The camera is always looking at the target
//The camera can also zoom toward or away from the target between minDistance and maxDistance
[System.Serializable]
public class CameraOrbitSettings
{
    //Initial set distance from the target
    public float distance = 10.0f;

    //SPEED settings

    [Space(5)]
    //Horizontal Speed
    public float horizontalSpeed = 5.0f;

    //Vertical Speed
    public float verticalSpeed = 2.5f;

    //Speed of scroll wheel zooming
    public float distanceSpeed = 10.0f;

    //ANGLE and distance range settings

    [Space(5)]
    //Allowed range of vertical angles
    public float minVerticalAngle = -20f;
    /// <summary>
    /// Vertical orbit angle is kept between these two values in degrees; min must stay below max.
    /// </summary>
    public float maxVerticalAngle = 80f;

    //Allowed range of distance
    public float minDistance = 5f;
    /// <summary>
    /// The starting distance of 10 already lies inside this 5 to 50 range.
    /// </summary>
    public float maxDistance = 50f;

    //Damping settings
    [Space(5)]
    //Higher value = more damping
    public float orbitDamping = 4.0f;
    public float distanceDamping = 4.0f;
}
