/*
 * Scene tests that drive the running scene through the base fixture's profile, path-based get
 * lookup and Scene.wait, then assert on the components they find. Most tests change one thing,
 * such as a setting, a transform, an enabled flag or a new instance, and wait a Scene.Step or a
 * set time so the scene's own updates produce the checked result.
 */
using System.Linq;
using RacingGameKit.RGKCar.CarControllers;
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
	[Fact]
	public void engineSoundFollowsTheSoundSetting()
	{
		profile.soundVolume = 0f;
		// One step gives the engine sound time to pick up the new volume before mute is read.
		Scene.wait(Scene.Step);
		Assert.True(get<AudioSource>("PlayerCar/EngineSound").mute);
		profile.soundVolume = 1f;
		Scene.wait(Scene.Step);
		Assert.False(get<AudioSource>("PlayerCar/EngineSound").mute);
	}

	[Fact]
	public void minimapParametersComeFromTheAreaAndTheMap()
	{
		MinimapCalculator calculator = get<MinimapCalculator>("MinimapArea");
		calculator.selectTrack = MinimapCalculator.Track.Track3;
		calculator.CalculateParameters();
		MinimapPanel.MapParameters parameters = get<MinimapPanel>("UI/Minimap").parameters[2];
		Assert.Equal((-0.5f, 50f, 25f), (parameters.mapRatioPan, parameters.mapOffsetPan.x, parameters.mapOffsetPan.y));
	}

	[Fact]
	public void cameraOrbitsWithinItsHeightsAndLooksAtThePivot()
	{
		Transform cam = GameObject.Find("CameraPivot/Camera").transform;
		get<RotateCamera>("CameraPivot").move(90f, -10f);
		// Worked numbers: move(90, -10) puts the camera at (-10, 8, 0). Its forward scaled by
		// 12.806, about the square root of 10² + 8², gives (10, -8, 0), so it faces the origin.
		Assert.Equal("(-10.00, 8.00, 0.00)", cam.position.ToString());
		Assert.Equal("(10.00, -8.00, 0.00)", (cam.TransformDirection(Vector3.forward) * 12.806f).ToString());
		get<RotateCamera>("CameraPivot").move(0f, 100f);
		// A pitch of 100 is far past the allowed range, so the local height is clamped to 1.
		Assert.Equal(1f, cam.localPosition.y);
	}

	[Fact]
	public void arrowWallReenabledKeepsOneLoop()
	{
		ArrowWallAnimation wall = get<ArrowWallAnimation>("ArrowWall");
		Scene.wait(0.2f);
		wall.enabled = false;
		wall.enabled = true;
		// The offset reads 0 at 0.6 s and 0.2 one 0.2 s later, so it advances at a single loop's
		// pace after the toggle.
		Scene.wait(0.4f);
		Assert.Equal(0f, get<Renderer>("ArrowWall").material.mainTextureOffset.x);
		Scene.wait(0.2f);
		Assert.Equal(0.2f, get<Renderer>("ArrowWall").material.mainTextureOffset.x);
	}

	[Fact]
	public void portalScrollsItsOwnMaterial()
	{
		Scene.wait(0.5f);
		// 1.5 after 0.5 s is 3 units per second, checked to three decimals. The arrow wall's y
		// staying 0 shows the portal writes only to its own material.
		Assert.Equal(1.5f, get<Renderer>("Portal").material.mainTextureOffset.y, 3);
		Assert.Equal(0f, get<Renderer>("ArrowWall").material.mainTextureOffset.y);
	}

	[Fact]
	public void discoBallCastsColouredShadowsAroundIt()
	{
		Transform ball = GameObject.Find("DiscoBall").transform;
		SwiftShadow[] shadows = PlayerLoop.active().Select(go => go.GetComponent<SwiftShadow>()).Where(s => s).ToArray();
		Assert.Equal(8, shadows.Length);
		Assert.All(shadows, s => Assert.True(s.LightSourceObject == ball && s.Color32.a == 0.8f && s.transform.parent == ball));
		Assert.All(shadows, s => Assert.Equal(4f, (s.transform.position - ball.position).magnitude, 3));
	}

	[Fact]
	public void killZoneDestroysWhatEntersIt()
	{
		GameObject.Find("AICar").transform.position = new Vector3(0f, -20f, 0f);
		Scene.wait(Scene.Step);
		// Only the Box child is removed and Body survives.
		Assert.Null(GameObject.Find("AICar/Body/Box"));
		Assert.NotNull(GameObject.Find("AICar/Body"));
	}

	[Fact]
	public void playerCarPrefabComesAliveWhenPlaced()
	{
		GameObject car = (GameObject)Object.Instantiate(PlayerCars.Instance.playerCarPrefab[profile.currentCar]);
		Assert.True(car.activeInHierarchy && car.GetComponent<RGKCar_C2_MobileRace>() != null);
		Assert.False(PlayerCars.Instance.playerCarPrefab[0].activeInHierarchy);
	}

	[Fact]
	public void aSecondCopyOfThePersistentManagersDestroysItself()
	{
		GameObject copy = (GameObject)Object.Instantiate(GameObject.Find("Managers"));
		Scene.wait(Scene.Step);
		// A destroyed Unity object converts to false, so this checks that the copy removed itself.
		Assert.False(copy);
		Assert.Equal(GameObject.Find("Managers"), DataManager.Instance.gameObject);
	}
}
