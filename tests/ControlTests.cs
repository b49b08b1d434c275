/*
 * Drives the race HUD's controls. Every test starts a race on level 0 and either sets the control
 * profile or presses HUD buttons. It then advances game time with Scene.wait and checks the
 * controller's steering, throttle and brake, the active buttons, the fire cooldown or what happens
 * to the projectile.
 */
using System.Linq;
using RacingGameKit;
using RacingGameKit.RGKCar.CarControllers;
using UnityEngine;
using Xunit;

public class ControlTests : SceneTest
{
	private static MobileUIController controls => MobileUIController.Instance;

	private static void press(string button, bool down) => GameObject.Find("UI/GameHud/Controls/" + button).SendMessage("OnPress", down);

	/// <summary>
	/// Switching enabled off and then on sends OnDisable and then OnEnable to the controller, so
	/// OnEnable runs again after the profile values are written.
	/// </summary>
	private static void settings(bool buttons, bool autoAcceleration, bool pedals)
	{
		profile.controlType = buttons;
		profile.autoAcceleration = autoAcceleration;
		profile.showPedals = pedals;
		controls.enabled = false;
		controls.enabled = true;
	}

	/// <summary>
	/// Each row gives the buttons, auto-acceleration and pedals settings, then the names of the
	/// active buttons in PlayerLoop.active order, parents before children.
	/// </summary>
	[Theory]
	[InlineData(true, false, false, "Left Right Acc BrakeRight")]
	[InlineData(true, true, true, "Left RightRight BrakeRight2")]
	[InlineData(false, true, true, "BrakeRight2")]
	[InlineData(false, false, true, "Acc BrakeLeft")]
	[InlineData(false, true, false, "BrakeAllInvis")]
	[InlineData(false, false, false, "AccInvis BrakeInvis")]
	public void buttonsFollowTheControlSettings(bool buttons, bool autoAcceleration, bool pedals, string expected)
	{
		startRace(0);
		settings(buttons, autoAcceleration, pedals);
		Assert.Equal(expected, string.Join(" ", PlayerLoop.active().Where(go => go.GetComponent<IsPressedButton>()).Select(go => go.name)));
	}

	/// <summary>
	/// Left with Acc gives -1 steering and throttle on. Adding Right and BrakeRight gives 0
	/// steering, brake without throttle, and a lower speed than the one read before braking.
	/// </summary>
	[Fact]
	public void buttonsSteerAndBrakingCancelsThrottle()
	{
		startRace(0);
		settings(true, false, true);
		press("Acc", true);
		press("Left", true);
		Scene.wait(1f);
		Assert.Equal((-1f, true, false), (controls.uiSteering, controls.uiThrottle, controls.uiBrakes));
		float speed = Race_Manager.Instance.PlayerCarObject.GetComponent<RGKCar_C2_MobileRace>().CarEngine.SpeedAsKM;
		press("BrakeRight", true);
		press("Right", true);
		Scene.wait(0.1f);
		Assert.Equal((0f, false, true), (controls.uiSteering, controls.uiThrottle, controls.uiBrakes));
		Assert.True(Race_Manager.Instance.PlayerCarObject.GetComponent<RGKCar_C2_MobileRace>().CarEngine.SpeedAsKM < speed);
	}

	/// <summary>
	/// The rows fit steering of twice the tilt's x, clamped to full lock: -0.3 gives -0.6, and 0.8
	/// gives 1 rather than 1.6.
	/// </summary>
	[Theory]
	[InlineData(-0.3f, -0.6f)]
	[InlineData(0.8f, 1f)]
	public void tiltSteersWithItsSignAndAtMostFullLock(float tilt, float steering)
	{
		startRace(0);
		settings(false, true, true);
		Input.acceleration = new Vector3(tilt, 0f, 0f);
		Scene.wait(Scene.Step);
		Assert.Equal(steering, controls.uiSteering, 4);
	}

	/// <summary>
	/// The button is hidden at the start and shown two steps later. After a shot, the waits of 0.9
	/// s and then 0.2 s more bracket a one-second hide.
	/// </summary>
	[Fact]
	public void fireButtonHidesForASecondAfterAShot()
	{
		Scene.wait(1.1f);
		startRace(0);
		Assert.False(shown("UI/GameHud/Controls/Fire"));
		Scene.wait(Scene.Step * 2);
		Assert.True(shown("UI/GameHud/Controls/Fire"));
		Input.press(KeyCode.LeftAlt);
		Scene.wait(Scene.Step);
		Assert.False(shown("UI/GameHud/Controls/Fire"));
		Assert.Contains("AudioSource.Play shot", log.ToString());
		Scene.wait(0.9f);
		Assert.False(shown("UI/GameHud/Controls/Fire"));
		Scene.wait(0.2f);
		Assert.True(shown("UI/GameHud/Controls/Fire"));
	}

	/// <summary>
	/// Within a second the hit is logged and the explosion shows. Re-enabling the container removes
	/// the explosion while the container stays shown.
	/// </summary>
	[Fact]
	public void projectileHittingTheAICarRecoversItAndExplodes()
	{
		startRace(0);
		controls.fireButton();
		Scene.wait(1f);
		Assert.Contains("AICar recovered", log.ToString());
		Assert.True(shown("Race/ProjectileContainer/Explosion"));
		Assert.Null(GameObject.Find("Race/ProjectileContainer/Projectile"));
		ProjectileContainer.Instance.enabled = false;
		ProjectileContainer.Instance.enabled = true;
		Scene.wait(Scene.Step);
		Assert.Null(GameObject.Find("Race/ProjectileContainer/Explosion"));
		Assert.True(shown("Race/ProjectileContainer"));
	}

	/// <summary>
	/// Moved to (50, 0, 20), the AI car is not hit, so the projectile lasts between 1.9 and 2.1 s.
	/// </summary>
	[Fact]
	public void projectileThatHitsNothingExpires()
	{
		GameObject.Find("AICar").transform.position = new Vector3(50f, 0f, 20f);
		startRace(0);
		controls.fireButton();
		Scene.wait(1.9f);
		Assert.NotNull(GameObject.Find("Race/ProjectileContainer/Projectile"));
		Scene.wait(0.2f);
		Assert.Null(GameObject.Find("Race/ProjectileContainer/Projectile"));
		Assert.DoesNotContain("recovered", log.ToString());
	}
}
