using UnityEngine;
using Xunit;

public class VehicleTests
{
	static void ToBus2Level()
	{
		Play.Start("score=1000", "Type2Vehicle0Lock=1", "UnLockedLevels=1");
		Play.Run("send MainMenu PlayBtnClicked", "send PaintShop TextureChooser 2", "send PaintShop Play", "send ControlsSelection Play",
			"send ModeSelection Next", "send LevelSelection SelectLevel 1", "send LevelSelection Next", "send UIController ObjectiveDialoge_OK_Btn");
	}

	[Fact]
	public void TheLevelShowsAndHandsOnTheBusOfTheTypeChosenInTheShop()
	{
		ToBus2Level();
		Assert.Equal(eVehicleType.bus2, Constants.vehicleType);
		Assert.True(Play.Find("Bus2"));
		Assert.False(Play.Find("Bus1"));
		Assert.Equal("Bus2", Play.Find("FollowCamera").GetComponent<UnityStandardAssets.Utility.SmoothFollow>().target.name);
		Assert.Equal("CamerasPos", Play.Find("FollowCamera").GetComponent<CameraDefault>().TargetLookAt.name);
		Play.Run("send UIController AccelerationStart", "wait 1");
		Assert.True(Play.Find("Bus2").GetComponent<CarController>().speed > 3);
		Assert.True(Play.Find("Bus2").transform.position.z > 1);
	}

	[Fact]
	public void BrakingStopsTheBusWithoutReversingItAndAHeldBusDoesNotMove()
	{
		ToBus2Level();
		CarController car = Play.Find("Bus2").GetComponent<CarController>();
		Play.Run("send UIController AccelerationStart", "wait 1", "send UIController AccelerationStop", "send UIController ApplyBreak true", "wait 3");
		Assert.Equal(0, car.speed);
		float z = car.transform.position.z;
		Play.Run("wait 1");
		Assert.Equal(z, car.transform.position.z);
		car.GetComponent<Rigidbody>().isKinematic = true;
		Play.Run("send UIController RemoveBreak false", "send UIController AccelerationStart", "wait 1");
		Assert.Equal(0, car.speed);
		Assert.Equal(z, car.transform.position.z);
	}
}
