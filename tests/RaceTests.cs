/*
 * Checks a race on level_1: the countdown, rival cars, driving by keyboard, touch and tilt, gears,
 * checkpoints and laps, standings and prize, pause, leaving or replaying, and resetting a flipped
 * car. The player's progress comes from "enter" events on numbered checkpoints, and each rival's
 * from "exit" events on checkpoint_1 alone. Assertions read component fields, GUIText strings,
 * saved PlayerPrefs and statics such as CarCheckpoint.currentCheckpoint,
 * startsetting.is_game_start and PlayerCa.Timer.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : Scene
{
	/// <summary>
	/// Sends the player into each given checkpoint, in the order given.
	/// </summary>
	void Pass(params int[] checkpoints)
	{
		foreach (int i in checkpoints)
			Run("enter checkpoint_" + i + " Player");
	}

	/// <summary>
	/// Sends the rival out of checkpoint_1 the given number of times; the tests treat each exit as
	/// one pass.
	/// </summary>
	void RivalPasses(int rival, int times)
	{
		for (int i = 0; i < times; i++)
			Run("exit checkpoint_1 rival_" + rival);
	}

	/// <summary>
	/// Reads a leading mm:ss, so "01:05 ..." gives 65; anything after the fifth character is
	/// ignored.
	/// </summary>
	static int Seconds(string time) => int.Parse(time.Substring(0, 2)) * 60 + int.Parse(time.Substring(3, 2));

	[Fact]
	public void CountdownShowsThreeTwoOneGoAndRivalsTakeTheDifficultysTorque()
	{
		// Difficulty 2 must give all four rivals an engine torque of 400.
		PlayerPrefs.SetInt("difficulty", 2);
		Run("load level_1");
		Assert.All(Enumerable.Range(1, 4), i => Assert.Equal(400, Get<enemy_car>("rival_" + i).EngineTorque));
		// Each second of the countdown shows the next of 3, 2, 1, GO. At 4 s the race has not
		// begun; half a second later it has, and the text is cleared.
		foreach (string shown in new[] { "3", "2", "1", "GO" })
		{
			Run("wait 1");
			Assert.Equal(shown, Text("countdown"));
		}
		Assert.False(startsetting.is_game_start);
		Run("wait 0.5");
		Assert.True(startsetting.is_game_start);
		Assert.Equal("", Text("countdown"));
	}

	[Fact]
	public void RivalsDriveAfterTheirDelayShiftGearsAndSetPitch()
	{
		// With front wheels at rpm 1000, rival 1 has not started at start_no + 3.9 s. Seven
		// seconds later it drives in gear 1 with torque 200 / 2.71 times value1 and a pitch of
		// about 1.9033.
		Run("load level_1", "set rival_1_wheel_fl WheelCollider.rpm 1000", "set rival_1_wheel_fr WheelCollider.rpm 1000");
		var rival = Get<enemy_car>("rival_1");
		Run($"wait {rival.start_no + 3.9}");
		Assert.False(rival.is_car_start);
		Run("wait 7");
		Assert.True(rival.is_car_start);
		Assert.Equal(1, rival.CurrentGear);
		Assert.Equal(200 / 2.71f * rival.value1, rival.FrontLeftWheel.motorTorque, 3);
		Assert.Equal(1.9033f, Get<AudioSource>("rival_1").pitch, 3);
	}

	[Fact]
	public void RivalStopsAfterTheRaceDistance()
	{
		// With one lap, five exits leave the rival running and the sixth stops it: its speed falls
		// from 10 to 0 and its mass becomes 100.
		PlayerPrefs.SetInt("total_laps", 1);
		Run("load level_1", "wait 11");
		RivalPasses(1, 5);
		Assert.True(Get<enemy_car>("rival_1").is_car_start);
		Run("set rival_1 Rigidbody.velocity 0,0,10");
		RivalPasses(1, 1);
		Assert.False(Get<enemy_car>("rival_1").is_car_start);
		Assert.Equal((0f, 100f), (Get<Rigidbody>("rival_1").velocity.magnitude, Get<Rigidbody>("rival_1").mass));
	}

	[Fact]
	public void PlayerDrivesByKeyboardAndShowsTimeAndSpeed()
	{
		// Axis 1 gives torque 600 / 4.31 and horizontal 0.5 a steer angle of 5; speed (3, 0, 4)
		// reads 5 and the timer one second. Only car_1 shows, matching the unsaved currentcar 0.
		Run("load level_1", "wait 5", "axis Vertical 1", "axis Horizontal 0.5", "set Player Rigidbody.velocity 3,0,4", "wait 1.2");
		var wheel = Get<WheelCollider>("Player_wheel_fl");
		Assert.Equal((600 / 4.31f, 5f), (wheel.motorTorque, wheel.steerAngle));
		Assert.Equal(("Time         : 00:01", "Km/h        : 5"), (Text("time"), Text("speed")));
		Assert.True(Live("car_1") && !Live("car_2"));
	}

	[Fact]
	public void OnAndroidTouchHalvesDriveAndBrakeAndTiltSteers()
	{
		PlayerPrefs.SetInt("accelrometer", 50);
		// On Android a touch at x 900 must drive forward at 1.5 times the keyboard torque and one
		// at x 100 reverse at −1.5 times, swapping the race and brake textures. Tilt 0.5 with
		// accelrometer 50 steers to 2.
		Run("platform Android", "load level_1", "wait 5", "touch 900 300 Began");
		var wheel = Get<WheelCollider>("Player_wheel_fl");
		Assert.Equal(600 / 4.31f * 1.5f, wheel.motorTorque, 3);
		Assert.Equal(("race_2", "brake_1"), (Texture("race"), Texture("brake")));
		Run("touch 100 300 Moved");
		Assert.Equal(600 / 4.31f * -1.5f, wheel.motorTorque, 3);
		Assert.Equal(("race_1", "brake_2"), (Texture("race"), Texture("brake")));
		Run("tilt 0.5", "wait 0.02");
		Assert.Equal(2f, wheel.steerAngle, 3);
	}

	[Fact]
	public void AutoModeDrivesForwardUnlessTheLeftHalfIsPressed()
	{
		// Auto mode starts with value1 1.5 and hides the race button; a press at x 100 sets −1.5
		// and the pressed brake texture until it ends.
		PlayerPrefs.SetInt("simulation", 1);
		Run("load level_1");
		var car = Get<PlayerCa>("Player");
		Assert.Equal(1.5f, car.value1);
		Assert.False(Live("race"));
		Run("wait 5", "touch 100 300 Began");
		Assert.Equal((-1.5f, "brake_2"), (car.value1, Texture("brake")));
		Run("touch 100 300 Ended");
		Assert.Equal((1.5f, "brake_1"), (car.value1, Texture("brake")));
	}

	/// <summary>
	/// From gear 0 or gear 5 these rpm values pick gear 1; at 5000 rpm from gear 2 no gear fits,
	/// and gear 2 stays.
	/// </summary>
	[Theory]
	[InlineData(0, 1000, 1)]
	[InlineData(5, 500, 1)]
	[InlineData(2, 5000, 2)]
	public void GearShiftsUpOrDownAndStaysWhenNoGearFits(int gear, int rpm, int expected)
	{
		Run("load level_1", "wait 5", "set Player PlayerCa.CurrentGear " + gear, "set Player_wheel_fl WheelCollider.rpm " + rpm, "set Player_wheel_fr WheelCollider.rpm " + rpm, "wait 0.02");
		Assert.Equal(expected, Get<PlayerCa>("Player").CurrentGear);
	}

	[Fact]
	public void OnlyTheExpectedCheckpointCountsAndIsHighlighted()
	{
		// Checkpoint 1 starts lit at alpha 0.8 and the rest at 0.2. Passing 2 first, or a rival in
		// checkpoint 1, counts nothing; the player at 1 sets checkpoint and lap to 1, shows 0/3
		// and moves the light to 2.
		PlayerPrefs.SetInt("total_laps", 3);
		Run("load level_1");
		Assert.Equal((0.8f, 0.2f), (Get<Renderer>("checkpoint_1").material.color.a, Get<Renderer>("checkpoint_2").material.color.a));
		Pass(2);
		Run("enter checkpoint_1 rival_1");
		Assert.Equal(0, CarCheckpoint.currentCheckpoint);
		Pass(1);
		Assert.Equal((1, 1, "0/3"), (CarCheckpoint.currentCheckpoint, CarCheckpoint.currentLap, Text("laps")));
		Assert.Equal((0.2f, 0.8f), (Get<Renderer>("checkpoint_1").material.color.a, Get<Renderer>("checkpoint_2").material.color.a));
	}

	[Fact]
	public void PositionCountsRivalsStrictlyAheadSoTiesGoToThePlayer()
	{
		// Rival 1 with two passes leads the player's one; rival 2's single pass ties and is not
		// counted, so the position is 2. Rival 3 with three passes makes it 3.
		Run("load level_1");
		RivalPasses(1, 2);
		RivalPasses(2, 1);
		Pass(1);
		Assert.Equal("2", Text("position"));
		RivalPasses(3, 3);
		Assert.Equal("3", Text("position"));
	}

	/// <summary>Two rivals far ahead, then one lap of four checkpoints and the line again.</summary>
	void FinishThird()
	{
		PlayerPrefs.SetInt("total_laps", 1);
		PlayerPrefs.SetInt("total_doller", 100);
		Run("load level_1", "wait 20");
		RivalPasses(1, 7);
		RivalPasses(2, 6);
		Pass(1, 2, 3, 4);
		// Four checkpoints do not finish the lap; the fifth pass, at checkpoint 1 again, does.
		Assert.False(Live("window_gameover"));
		Pass(1);
	}

	[Fact]
	public void FinishShowsStandingsTimesAndAddsThePrize()
	{
		FinishThird();
		Assert.True(Live("window_gameover"));
		// Third place shows as "3  You", the prize lifts 100 to 600, and time stops. Row 2 is
		// exactly 5 s faster, row 1 10 to 11 s faster and row 4 10 to 19 s slower; rows 1, 2, 4
		// and 5 carry four different names.
		Assert.Equal(("1/1", "3  You", 600, 0f), (Text("laps"), Text("name_3"), PlayerPrefs.GetInt("total_doller"), Time.timeScale));
		Assert.EndsWith("500$", Text("time_3"));
		int own = Seconds(Text("time_3"));
		Assert.Equal(own - 5, Seconds(Text("time_2")));
		Assert.InRange(own - Seconds(Text("time_1")), 10, 11);
		Assert.InRange(Seconds(Text("time_4")) - own, 10, 19);
		Assert.Equal(4, new[] { 1, 2, 4, 5 }.Select(i => Text("name_" + i)).Distinct().Count());
	}

	[Fact]
	public void PauseAndResumeStopAndRestartTime()
	{
		Run("load level_1", "wait 5");
		// Pause sets time scale 0, so another second leaves PlayerCa.Timer unchanged; resume
		// restores 1, and Escape opens pause again.
		Click("pause");
		Assert.True(Live("window_pause"));
		float timer = PlayerCa.Timer;
		Run("wait 1");
		Assert.Equal((0f, timer), (Time.timeScale, PlayerCa.Timer));
		Click("resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Live("window_pause"));
		Run("key Escape");
		Assert.True(Live("window_pause"));
	}

	[Fact]
	public void PauseIsRefusedOnceTheRaceIsOver()
	{
		// Once the race is finished, pause does not open its window.
		FinishThird();
		Click("pause");
		Assert.False(Live("window_pause"));
	}

	[Fact]
	public void HomeAndReplayLeaveTheRaceAndAFinishUnlocksTheNextTrack()
	{
		Run("load level_1", "wait 5");
		// Going home from pause restores time scale 1 and opens the car window without unlocking
		// track 2. Replay after a finish saves unlocklevel1, restores time, logs the ad line and
		// then reloads level_1 last.
		Click("pause", "pause_home");
		Assert.Equal((0, 1f), (PlayerPrefs.GetInt("unlocklevel1"), Time.timeScale));
		Assert.True(Live("window_select_car"));
		FinishThird();
		Click("replay");
		Assert.Contains("an interstitial ad would show\n", Log.Replace("\r", ""));
		Assert.Equal((1, 1f), (PlayerPrefs.GetInt("unlocklevel1"), Time.timeScale));
		Assert.EndsWith("scene level_1\n", Log.Replace("\r", "").Split("an interstitial")[1]);
	}

	[Fact]
	public void ResetLiftsAFlippedCarOncePerTwoSeconds()
	{
		// Reset sets a flipped car upright at y 2.5 and keeps its yaw of 90. A second press within
		// two seconds does nothing, and one after them lifts the car to 4.5.
		Run("load level_1", "set Player Transform.eulerAngles 0,90,180");
		Click("reset");
		var car = Obj("Player").transform;
		Assert.Equal((2.5f, 0f), (car.position.y, car.eulerAngles.z));
		Assert.Equal(90f, car.eulerAngles.y, 3);
		Click("reset");
		Assert.Equal(2.5f, car.position.y);
		Run("wait 2");
		Click("reset");
		Assert.Equal(4.5f, car.position.y);
	}
}
