/*
 * Checks the free-drive parking scene and the car physics it shares with the race, by sending the
 * host text commands and reading back objects, components, log text and statics. Each test loads a
 * scene, sets inputs or component fields, lets frames of 0.02 s pass, and then checks wheel
 * torque, HUD text, spawned skid marks, forces on rigidbodies, the camera angle or logged gizmo
 * spheres. Every test starts from the inherited fresh setup, so no saved settings carry over
 * between tests.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FreeDriveTests : Scene
{
	[Fact]
	public void HurdleEndsTheDriveAndTheParkCompletesIt()
	{
		Run("load parking", "axis Vertical 1", "wait 0.1");
		// Forward axis 1 must give a front-left motor torque of 600 / 4.31, about 139.2.
		Assert.Equal(600 / 4.31f, Get<WheelCollider>("Car_wheel_fl").motorTorque);
		Run("axis Vertical 0", "touch 900 300 Began");
		// With the axis back at 0, a touch that begins at x 900 raises the torque to 1.5 times
		// that value.
		Assert.Equal(600 / 4.31f * 1.5f, Get<WheelCollider>("Car_wheel_fl").motorTorque);
		// Hitting the hurdle must show game over, stop time and silence the car's audio.
		Run("hit Car hurdle");
		Assert.True(Live("game_over") && !Live("level_complete"));
		Assert.Equal((0f, false), (Time.timeScale, Get<AudioSource>("Car").isPlaying));
		// After a reload, reaching the park shows level complete and not game over.
		Run("load parking", "hit Car park");
		Assert.True(Live("level_complete") && !Live("game_over"));
	}

	[Fact]
	public void HudShowsTheTimerAndSpeedUntilTheEnd()
	{
		Run("load parking", "set Car Rigidbody.velocity 3,0,4", "wait 1");
		// A velocity of (3, 0, 4) has magnitude 5, which the speed text shows; one second reads as
		// 00:01.
		Assert.Equal(("00:01", "5"), (Text("time"), Text("speed")));
		// Reaching the park stops the timer, and a reload starts it from zero, so another second
		// again reads 00:01.
		Run("hit Car park", "wait 2");
		Assert.Equal("00:01", Text("time"));
		Run("load parking", "wait 1");
		Assert.Equal("00:01", Text("time"));
	}

	[Fact]
	public void AnAiCarInTheResetZoneReloadsTheMenu()
	{
		// Only the AI car entering the reset zone loads the main menu; the player's car does not.
		Run("load parking", "enter reset_zone Car");
		Assert.DoesNotContain("scene mainmenu", Log);
		Run("enter reset_zone ai_car");
		Assert.Contains("scene mainmenu", Log);
	}

	/// <summary>
	/// Counts by name alone, so a skid counts until it leaves Engine.objects, whether live or not.
	/// </summary>
	int Skids => Engine.objects.Count(g => g.name == "skid(Clone)");

	[Fact]
	public void GroundedWheelFollowsItsColliderAndSkidsAreRemovedAfterFiveSeconds()
	{
		// A sideways slip of 60 for one frame leaves one skid, and 10 adds no more; after 4.9 more
		// seconds it remains, after 0.2 more it is gone.
		Run("load parking", "set Car_wheel_fl WheelCollider.sidewaysSlip 60", "wait 0.02", "set Car_wheel_fl WheelCollider.sidewaysSlip 10");
		Assert.Equal("(-1.0, 0.4, 1.5)", Obj("wheel_fl").transform.position.ToString());
		Assert.Equal(1, Skids);
		Run("wait 4.9");
		Assert.Equal(1, Skids);
		Run("wait 0.2");
		Assert.Equal(0, Skids);
	}

	[Fact]
	public void AirborneWheelHangsAtFullTravelWithoutSkidsOrAntiRollForce()
	{
		// With the car lifted to y 5 the wheel must hang at y 4.8, and even a slip of 60 leaves no
		// skid and no force on the body.
		Run("load parking", "set Car Transform.position 0,5,0", "set Car_wheel_fl WheelCollider.sidewaysSlip 60", "wait 0.02");
		Assert.Equal("(-1.0, 4.8, 1.5)", Obj("wheel_fl").transform.position.ToString());
		Assert.Equal(0, Skids);
		Assert.Empty(Get<Rigidbody>("Car").forces);
	}

	[Fact]
	public void AntiRollBarsPushTheCompressedSideUpAndCentresOfMassAreLowered()
	{
		foreach (string scene in new[] { "level_1", "parking" })
		{
			string car = scene == "parking" ? "Car" : "Player";
			// Moving the front-left wheel to y 0.3 must push +5000 up at it and −5000 at the
			// front-right wheel at y 0.5, in both cars, with the centre of mass lowered to y −1.5.
			Run("load " + scene, $"set {car}_wheel_fl Transform.position -1,0.3,1.5", "wait 0.02");
			Assert.Equal("((0.0, 5000.0, 0.0), (-1.0, 0.3, 1.5)), ((-0.0, -5000.0, -0.0), (1.0, 0.5, 1.5))", string.Join(", ", Get<Rigidbody>(car).forces));
			Assert.Equal(-1.5f, Get<Rigidbody>(car).centerOfMass.y);
		}
		// The hurdle's rigidbody gets its own centre of mass of (0.25, −1, 0).
		Assert.Equal(new Vector3(0.25f, -1, 0), Get<Rigidbody>("hurdle").centerOfMass);
	}

	[Fact]
	public void CameraTurnsToTheCarAndTheFrontCheckPrints()
	{
		// With the car at (10, 5, −10), one frame must turn the camera to yaw 90 and log a line
		// with "front   =  40".
		Run("load parking", "set Car Transform.position 10,5,-10", "wait 0.02");
		Assert.Equal("(0.0, 90.0, 0.0)", Obj("MainCamera").transform.eulerAngles.ToString());
		Assert.Contains("front   =  40", Log);
	}

	[Fact]
	public void WaypointGizmosDrawASphereForEachPoint()
	{
		Run("load level_1", "gizmos");
		// Splitting the log on "sphere" gives one more piece than there are matches, so 9 spheres
		// of radius 1 are drawn, one at the origin.
		Assert.Equal(9, Log.Split("sphere").Length - 1);
		Assert.Contains("sphere (10.0, 0.0, 75.0) 1 RGBA(1.000, 0.920, 0.016, 1.000)", Log);
		Assert.Contains("sphere (0.0, 0.0, 0.0) 1", Log);
	}
}
