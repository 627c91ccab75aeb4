/*
 * Drives the bus for a second, brakes for three, then checks it is stopped, holds still, and with
 * a kinematic rigidbody stays put even under acceleration.
 */
using UnityEngine;
using Xunit;

public class VehicleTests
{
	[Fact]
	public void BrakingStopsTheBusWithoutReversingItAndAHeldBusDoesNotMove()
	{
		Play.Start("UnLockedLevels=1");
		Play.ToLevel(1);
		CarController car = Play.Find("Bus1").GetComponent<CarController>();
		Play.Run("send UIController ObjectiveDialoge_OK_Btn", "send UIController AccelerationStart", "wait 1", "send UIController AccelerationStop",
			"send UIController ApplyBreak true", "wait 3");
		Assert.Equal(0, car.speed);
		float z = car.transform.position.z;
		Play.Run("wait 1");
		Assert.Equal(z, car.transform.position.z);
		// Kinematic bodies ignore physics forces, so speed must stay zero too.
		car.GetComponent<Rigidbody>().isKinematic = true;
		Play.Run("send UIController RemoveBreak false", "send UIController AccelerationStart", "wait 1");
		Assert.Equal(0, car.speed);
		Assert.Equal(z, car.transform.position.z);
	}
}
