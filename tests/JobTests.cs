/*
 * Plays the game's scenes through text commands given to Host.Run, such as clicks, holds, waits,
 * drives and pref settings, and then checks scene objects, PlayerPrefs, Engine state and the
 * console output. xUnit builds a new JobTests for each Fact, so the constructor resets shared
 * static values and starts the host before any command runs. Commands within a test run in order
 * and build on the state earlier ones left, and the helpers below bundle sequences that several
 * tests repeat.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of ../shared/jobs.md, played through the example's scenes and commands.</summary>
public class JobTests
{
	/// <summary>
	/// Receives everything written to Console during one test, so the Menu test can look for the
	/// OpenURL and MoPub lines there.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	/// <summary>
	/// The static fields reset here keep their values between tests, so without this one test's
	/// leftovers would carry into the next.
	/// </summary>
	public JobTests()
	{
		Console.SetOut(log);
		MainMenu.isBack = false;
		excavatorselectionscript.x = 2;
		MoPubAds.loaded.Clear();
		Host.Start();
	}

	static void Run(params string[] lines) { foreach (string line in lines) Host.Run(line); }
	/// <summary>
	/// Uses activeInHierarchy, so an object whose own flag is on still counts as inactive under an
	/// inactive parent.
	/// </summary>
	static bool Active(string name) { return Host.Find(name).activeInHierarchy; }
	static T Get<T>(string name) where T : Component { return Host.Find(name).GetComponent<T>(); }
	static void PlayLevel1() { Run("click Play", "click select", "click Level1"); }
	/// <summary>
	/// Five seconds at each stop is enough: the Level test sees the end dialog between 4.4 and 4.6
	/// seconds after reaching BusStopEnd.
	/// </summary>
	static void CompleteLevel() { Run("drive BusStop", "wait 5", "drive BusStopEnd", "wait 5"); }

	[Fact]
	public void Menu()
	{
		Run("click Feedback", "click More", "click Exit");
		// The trailing newline makes each check match a whole logged line, not just a prefix.
		Assert.Contains("OpenURL mailto:feedback@example.com?subject=Feedback\n", log.ToString());
		Assert.Contains("OpenURL market://search?q=pub:example\n", log.ToString());
		Assert.Contains("MoPub showAd interstitial-exit\n", log.ToString());
		Assert.True(Active("ExitDialog"));
		Run("click No");
		Assert.False(Active("ExitDialog"));
		Run("key escape");
		Assert.True(Active("ExitDialog"));
		// The gameplay-end ad must not show from the menu alone; it appears only after going back
		// from BusSelection.
		Assert.DoesNotContain("showAd interstitial-gameplay-end", log.ToString());
		Run("click Play");
		Assert.Equal("BusSelection", Engine.loadedLevelName);
		Run("click back");
		Assert.Equal("MainMenu", Engine.loadedLevelName);
		Assert.Contains("MoPub showAd interstitial-gameplay-end\n", log.ToString());
		Run("click Exit", "click Yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void BusChoice()
	{
		Run("pref redtruckstatus 1", "click Play");
		Assert.True(Active("yellow"));
		Assert.False(Active("red"));
		Assert.Equal(0, PlayerPrefs.GetInt("choice"));
		Run("click left");
		// Kept to show, at the last check below, that the yellow bus stops turning once it is
		// hidden while the red one turns.
		float yellowTurn = Get<Transform>("yellow").rotation.y;
		Run("wait 1");
		Assert.True(Active("red"));
		Assert.False(Active("yellow"));
		Assert.False(Active("buy"));
		Assert.Equal(1, PlayerPrefs.GetInt("choice"));
		Assert.True(Get<Transform>("red").rotation.y > 0.1f);
		Assert.Equal(yellowTurn, Get<Transform>("yellow").rotation.y);
		// The buy button follows the pref within 0.1 seconds with no further click.
		Run("pref redtruckstatus 0", "wait 0.1");
		Assert.True(Active("buy"));
		Run("click select", "click Level1");
		Assert.True(Active("busBlue"));
		Assert.False(Active("busGreen"));
	}

	[Fact]
	public void LevelChoice()
	{
		// Level2 is still locked at LevelOpen 1: its collider is off so the click loads nothing,
		// while its sprite stays visible.
		Run("click Play", "click select", "click Level2");
		Assert.Equal("LevelSelection", Engine.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelOpen"));
		Assert.True(Get<BoxCollider>("Level1").enabled);
		Assert.False(Get<BoxCollider>("Level2").enabled);
		Assert.True(Get<SpriteRenderer>("Level2").enabled);
		// The test expects LevelOpen to read 20 after pressing Level20 with the pref at 22, and
		// the scene loads only on release.
		Run("click back", "pref LevelOpen 22", "click select", "hold Level20");
		Assert.Equal(20, PlayerPrefs.GetInt("LevelOpen"));
		Assert.False(Get<SpriteRenderer>("Level20").enabled);
		Assert.True(Active("loading"));
		Assert.Equal("click", Get<AudioSource>("LevelSelection").oneShot.name);
		Run("release");
		Assert.Equal("Level20", Engine.loadedLevelName);
	}

	[Fact]
	public void Level()
	{
		PlayLevel1();
		Assert.True(Active("gas") && Active("brake") && Active("gare") && Active("PauseButton") && Active("LevelSprite"));
		Assert.True(Active("busGreen"));
		Assert.False(Active("busBlue"));
		Run("wait 1.5");
		Assert.False(Active("LevelSprite"));
		Run("drive BusStop");
		Transform bus = Get<Transform>("Bus");
		Assert.Equal(60, bus.position.z);
		Assert.True(bus.rigidbody.isKinematic);
		Assert.Equal("Take 001", Get<Animation>("Passenger3").playing);
		Assert.True(Active("BusStopEnd"));
		Run("wait 1");
		// The third argument rounds both values to 2 decimals before comparing.
		Assert.Equal(4.9f, Get<Transform>("Passenger1").position.x, 2);
		Run("wait 4");
		Assert.False(Active("Passenger1"));
		Assert.False(Active("BusStop"));
		Assert.False(bus.rigidbody.isKinematic);
		Assert.True((Get<Transform>("Arrow").rotation * Vector3.forward).x > 0.5f);
		Run("drive BusStopEnd", "wait 4.4");
		// The stop pays 30 in total and counts 3 passengers; the dialog is not up at 4.4 seconds
		// but is at 4.6.
		Assert.Equal(30, PlayerPrefs.GetInt("TotalCash"));
		Assert.Equal("30", Get<TextMesh>("Score").text);
		Assert.Equal("3", Get<TextMesh>("Passengers").text);
		Assert.True(Active("EndPassenger2"));
		Assert.False(Active("TaskCompleteDialog"));
		Run("wait 0.2");
		Assert.True(Active("TaskCompleteDialog"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Active("gas"));
		// Besides pausing time, the end dialog hides the gas control and brakes the wheels with
		// 1000.
		Assert.Equal(1000, Get<WheelCollider>("Wheel1").brakeTorque);
	}

	[Fact]
	public void PauseMenu()
	{
		PlayLevel1();
		Run("click PauseButton");
		Assert.True(Active("PauseDialog"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Rotation.stopsteer);
		Run("click Resume");
		Assert.False(Active("PauseDialog"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Rotation.stopsteer && Active("gas"));
		CompleteLevel();
		Run("click Next");
		Assert.Equal("Level2", Engine.loadedLevelName);
		// Completing Level1 raises LevelOpen from 1 to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("LevelOpen"));
		CompleteLevel();
		Run("click Restart");
		Assert.Equal("Level2", Engine.loadedLevelName);
		Assert.True(Active("Passenger1"));
		// A replay of Level2 after Level5 was opened opens nothing new.
		Run("pref LevelOpen 5");
		CompleteLevel();
		Run("click Next");
		Assert.Equal("Level3", Engine.loadedLevelName);
		Assert.Equal(5, PlayerPrefs.GetInt("LevelOpen"));
		Run("click PauseButton", "click Main");
		Assert.Equal("MainMenu", Engine.loadedLevelName);
	}

	[Fact]
	public void TimeLimit()
	{
		PlayLevel1();
		Run("click PauseButton", "click Resume", "wait 10");
		// The limit is 100 seconds: 10 + 89.8 = 99.8 seconds of waiting shows no dialog, 0.3 more
		// does.
		Assert.Equal("89/100", Get<TextMesh>("Time").text);
		Run("wait 89.8");
		Assert.False(Active("TimesUpDialog"));
		Run("wait 0.3");
		Assert.True(Active("TimesUpDialog"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(Rotation.stopsteer || Active("gas"));
	}

	[Fact]
	public void Driving()
	{
		PlayLevel1();
		WheelCollider front = Get<WheelCollider>("Wheel1"), back = Get<WheelCollider>("Wheel4");
		Run("hold gas");
		// Gas gives the back wheel 400, the gare toggle turns it to -400, and the brake sets 1000
		// with no motor torque.
		Assert.Equal(400, back.motorTorque);
		Run("release", "click gare", "hold gas");
		Assert.Equal(-400, back.motorTorque);
		Run("release", "hold brake");
		Assert.Equal(1000, back.brakeTorque);
		Assert.Equal(0, back.motorTorque);
		Run("release", "hold SteeringWheel 50");
		// Only the front wheel steers; a quaternion z of -0.383 is -sin 22.5°, a 45 degree turn of
		// the steering wheel.
		Assert.Equal(15, front.steerAngle, 3);
		Assert.Equal(0, back.steerAngle);
		Assert.Equal(-0.383f, Get<Transform>("SteeringWheel").rotation.z, 3);
		Run("release");
		Assert.Equal(0, front.steerAngle + front.brakeTorque);
		Assert.Equal(-0.1f, Get<Transform>("WheelMesh1").position.y, 3);
		Run("skid 1 0");
		Assert.True(Active("Skid1") && Active("Smoke4") && Get<AudioSource>("Wheel1").isPlaying);
		Run("skid 0 0");
		Assert.False(Active("Skid1") || Get<AudioSource>("Wheel1").isPlaying);
	}

	[Fact]
	public void Traffic()
	{
		PlayLevel1();
		Transform car = Get<Transform>("Car");
		Run("wait 1");
		// The car has moved to z 12 after one second, with its wheels braked at 30.
		Assert.Equal(12, car.position.z);
		Assert.Equal(30, Get<WheelCollider>("CarWheel1").brakeTorque);
		Run("drive Road", "wait 4");
		// The waypoint index goes from 1 back to 0 after ten more seconds, and only the next
		// target waypoint is shown.
		Assert.Equal(1, car.GetComponent<waypoints>().waypoint);
		Assert.False(Active("Waypoint1"));
		Assert.True(Active("Waypoint2"));
		Run("wait 10");
		Assert.Equal(0, car.GetComponent<waypoints>().waypoint);
		Assert.True(Active("Waypoint1"));
	}

	[Fact]
	public void ScreenFitting()
	{
		// Checked right after Host.Start, before any command.
		Assert.Equal(1.067f, Get<Transform>("Logo").localScale.x, 3);
		Assert.Equal(1.067f, Get<Transform>("Background").localScale.x, 3);
		Assert.Equal(1.067f, Get<Transform>("Background").localPosition.x, 3);
	}

	[Fact]
	public void AnimationEvents()
	{
		// Each send names an object and a method to call on it.
		Run("pref levelno 4", "click Play", "click select", "send loading levelload");
		Assert.Equal("Level2", Engine.loadedLevelName);
		Run("send warning deactivate");
		Assert.False(Active("warning"));
	}
}
