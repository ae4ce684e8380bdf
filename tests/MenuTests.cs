/*
 * Checks the main menu scene: first-run defaults, the car, track and setting windows, buying cars,
 * the laps, difficulty, sound and sensitivity settings, and touch input on Android. Clicks are
 * OnMouseUp messages sent to named objects. The assertions read saved PlayerPrefs, GUIText
 * strings, GUITexture names, object liveness and the captured log. Values written to PlayerPrefs
 * before "load mainmenu" act as the saves of an earlier session.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void FirstRunSavesDefaultsAndTheTrackWindowShowsTheMoney()
	{
		Run("load mainmenu");
		// On an empty store the menu saves accelrometer 50, total_laps 3, currentcar 0 and
		// simulation 0, and money with no saved total_doller shows 0$.
		Assert.Equal(new[] { 50, 3, 0, 0 }, new[] { "accelrometer", "total_laps", "currentcar", "simulation" }.Select(PlayerPrefs.GetInt));
		Click("car_play");
		Assert.Equal("0$", Text("money"));
	}

	[Fact]
	public void SavedSettingsSurviveTheFirstRunDefaults()
	{
		// Earlier saves must not be overwritten by the first-run defaults, and the setting window
		// shows the saved laps and money.
		PlayerPrefs.SetInt("accelrometer", 70);
		PlayerPrefs.SetInt("total_laps", 5);
		PlayerPrefs.SetInt("total_doller", 900);
		Run("load mainmenu");
		Click("car_play", "track_play");
		Assert.Equal((70, 5, "5", "900$"), (PlayerPrefs.GetInt("accelrometer"), PlayerPrefs.GetInt("total_laps"), Text("laps"), Text("money")));
	}

	[Fact]
	public void ButtonsMoveBetweenTheCarTrackAndSettingWindows()
	{
		Run("load mainmenu");
		Click("car_play");
		// car_play swaps the car window for the track window, track_home goes back, and track_play
		// moves on to the settings window.
		Assert.True(Live("window_select_track") && !Live("window_select_car"));
		Click("track_home");
		Assert.True(Live("window_select_car") && !Live("window_select_track"));
		Click("car_play", "track_play");
		Assert.True(Live("window_select_setting") && !Live("window_select_track"));
	}

	[Fact]
	public void DrivingModeIsSavedAndShownAgain()
	{
		Run("load mainmenu");
		// Choosing auto saves simulation 1; a reload shows it selected again, and manual stores 0.
		Click("car_play", "track_play", "auto");
		Assert.Equal(1, PlayerPrefs.GetInt("simulation"));
		Assert.True(Live("auto_selected") && !Live("manual_selected"));
		Run("load mainmenu");
		Click("car_play", "track_play");
		Assert.True(Live("auto_selected") && !Live("manual_selected"));
		Click("manual");
		Assert.Equal(0, PlayerPrefs.GetInt("simulation"));
		Assert.True(Live("manual_selected") && !Live("auto_selected"));
	}

	[Fact]
	public void StartLoadsTheChosenTrack()
	{
		PlayerPrefs.SetInt("unlocklevel1", 1);
		Run("load mainmenu");
		// unlocklevel1 makes the second track playable, so next and then start load level_2, where
		// the Player appears.
		Click("car_play", "track_next", "track_play", "start");
		Assert.Contains("scene level_2", Log);
		Assert.True(Live("Player"));
	}

	[Fact]
	public void StoreButtonsOpenTheirAddresses()
	{
		Run("load mainmenu");
		// "more" and "rateus" each open one store address, in that order; carriage returns are
		// stripped because Console.WriteLine ends lines with "\r\n" on Windows. "more_games" must
		// log nothing containing its own name.
		Click("more", "rateus", "more_games");
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=tallevo\nOpenURL https://play.google.com/store/apps/details?id=com.example.carracing\n", Log.Replace("\r", ""));
		Assert.DoesNotContain("more_games", Log);
	}

	[Fact]
	public void EscapeQuitsFromTheMenu()
	{
		// Escape on the desktop platform quits through Application.Quit, which sets Engine.quit.
		Run("load mainmenu", "key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CarArrowsShowEachCarWithItsLockOrPlayButton()
	{
		Run("load mainmenu");
		// The second car is locked: its picture and price show, buy appears and play is hidden,
		// yet currentcar still saves its index 1. Going back restores play and hides the back
		// arrow.
		Click("car_next");
		Assert.Equal(("car_2", "price_2"), (Texture("car_image"), Texture("car_price")));
		Assert.True(Live("car_lock") && Live("buy") && Live("car_price") && !Live("car_play") && Live("car_back"));
		Assert.Equal(1, PlayerPrefs.GetInt("currentcar"));
		Click("car_back");
		Assert.True(Live("car_play") && !Live("car_lock") && !Live("buy") && !Live("car_back"));
	}

	[Fact]
	public void CarCarouselStopsAtItsEndsAndUnlocksBoughtCars()
	{
		// With is_car_buyed2 set, the third and last car is playable; the third next click is past
		// the end, and the next arrow is hidden there. Three back clicks stop at index 0.
		PlayerPrefs.SetInt("is_car_buyed2", 1);
		Run("load mainmenu");
		Click("car_next", "car_next", "car_next");
		Assert.Equal("car_3", Texture("car_image"));
		Assert.True(Live("car_play") && !Live("car_lock") && !Live("car_next"));
		Click("car_back", "car_back", "car_back");
		Assert.Equal(0, arrow_cars.portion_no);
	}

	[Fact]
	public void BuyingACarSpendsTheSavedMoney()
	{
		// Buying car index 1 with 600 leaves 100, so its price is 500; the car is marked bought,
		// selected and shown with play.
		PlayerPrefs.SetInt("total_doller", 600);
		Run("load mainmenu");
		Click("car_next", "buy");
		Assert.Equal((100, 1, 1), (PlayerPrefs.GetInt("total_doller"), PlayerPrefs.GetInt("is_car_buyed1"), PlayerPrefs.GetInt("currentcar")));
		Assert.Equal("100$", Text("money"));
		Assert.True(Live("car_play") && !Live("buy") && !Live("car_lock"));
	}

	[Fact]
	public void TooLittleMoneyBuysNothing()
	{
		// 400 is below that price, so the money, the bought flag and the locked look all stay.
		PlayerPrefs.SetInt("total_doller", 400);
		Run("load mainmenu");
		Click("car_next", "buy");
		Assert.Equal((400, 0), (PlayerPrefs.GetInt("total_doller"), PlayerPrefs.GetInt("is_car_buyed1")));
		Assert.Equal("400$", Text("money"));
		Assert.True(Live("buy") && Live("car_lock") && !Live("car_play"));
	}

	[Fact]
	public void TrackArrowsShowLockedAndUnlockedTracks()
	{
		PlayerPrefs.SetInt("unlocklevel1", 1);
		Run("load mainmenu");
		// Track 2 is open through unlocklevel1; track 3 shows the lock and no next arrow.
		Click("car_play", "track_next");
		Assert.Equal(("2", "track_2"), (Text("track_no"), Texture("track_image")));
		Assert.True(Live("track_play") && !Live("track_lock"));
		Click("track_next", "track_next");
		Assert.Equal("3", Text("track_no"));
		Assert.True(Live("track_lock") && !Live("track_play") && !Live("track_next") && Live("track_back"));
	}

	[Fact]
	public void LapsStepFromOneToFiveAndAreSaved()
	{
		Run("load mainmenu");
		// From the default of 3, three next clicks stop at 5 and five back clicks stop at 1; each
		// step is saved.
		Click("car_play", "track_play", "laps_next", "laps_next", "laps_next");
		Assert.Equal(("5", 5), (Text("laps"), PlayerPrefs.GetInt("total_laps")));
		Click("laps_back", "laps_back", "laps_back", "laps_back", "laps_back");
		Assert.Equal(("1", 1), (Text("laps"), PlayerPrefs.GetInt("total_laps")));
	}

	[Fact]
	public void DifficultyStaysBetweenNormalAndDifficult()
	{
		Run("load mainmenu");
		// Back from the start stays on Normal; three next clicks stop at Difficult, saved as 2,
		// and one back gives Medium.
		Click("car_play", "track_play", "difficulty_back");
		Assert.Equal("Normal", Text("difficulty"));
		Click("difficulty_next", "difficulty_next", "difficulty_next");
		Assert.Equal(("Difficult", 2), (Text("difficulty"), PlayerPrefs.GetInt("difficulty")));
		Click("difficulty_back");
		Assert.Equal("Medium", Text("difficulty"));
	}

	[Fact]
	public void MusicAndSoundButtonsToggleTheirSettings()
	{
		// Music plays by default. Turning music and sound off saves 0 for each and shows the off
		// textures; music turned on again keeps playing after a reload.
		Run("load mainmenu");
		Click("car_play", "track_play");
		Assert.True(Get<AudioSource>("Music").isPlaying);
		Click("music_button", "sound_button");
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("Music"), PlayerPrefs.GetInt("sound")));
		Assert.Equal(("Music_off", "sound_off"), (Texture("music_button"), Texture("sound_button")));
		Assert.False(Get<AudioSource>("Music").isPlaying);
		Click("music_button");
		Assert.True(Get<AudioSource>("Music").isPlaying);
		Run("load mainmenu");
		Assert.True(Get<AudioSource>("Music").isPlaying);
	}

	[Fact]
	public void SensitivitySliderSavesWhereTheMousePoints()
	{
		Run("load mainmenu");
		Click("car_play", "track_play");
		// With the mouse at x 700 the slider saves 42 and puts its handle's inset x at 688, within
		// 1.
		Run("mouse 700 300", "send sensitivity OnMouseOver");
		Assert.Equal(42, PlayerPrefs.GetInt("accelrometer"));
		Assert.Equal(688, Get<GUITexture>("sensitivity_handle").pixelInset.x, 1);
	}

	[Fact]
	public void OnAndroidTouchesHighlightClickAndActOnRelease()
	{
		// With sound saved as 1, on Android a mouse click does nothing; a touch one pixel inside
		// the button's inset corner shows the selected texture and logs "click" on Began, and
		// moves to the next car on Ended. Escape here reloads the menu, giving a second "scene
		// mainmenu" line, and does not quit.
		PlayerPrefs.SetInt("sound", 1);
		Run("load mainmenu", "platform Android");
		Rect next = Get<GUITexture>("car_next").pixelInset;
		Click("car_next");
		Assert.Equal("car_image", Texture("car_image"));
		Run($"touch {next.x + 1} {next.y + 1} Began");
		Assert.Equal("car_next_selected", Texture("car_next"));
		Assert.Contains("click", Log);
		Run($"touch {next.x + 1} {next.y + 1} Ended");
		Assert.Equal(("car_2", "car_next"), (Texture("car_image"), Texture("car_next")));
		Run("key Escape");
		Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(Log, "scene mainmenu").Count);
		Assert.False(Engine.quit);
	}
}
