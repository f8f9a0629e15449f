/*
 * Checks the player flight scripts frame by frame: HUD speed and key turns, speed-band engine
 * flares, ramming damage, the chase, zoom and lock-on cameras, objects that track the player, and
 * grid and cursor display. Each test makes a new scene and wires components by hand. It sets
 * statics such as EclipseHUD.MoveSpeed or PlayerPrefs, feeds input through Scene.Hold or
 * Input.SetAxis, and runs Engine.Frame before asserting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlightTests
{
	/// <summary>The player's ship with its flight script: rotary parts, engine flares, thrusters and the ramming explosion.</summary>
	static playerShip Ship()
	{
		// The six particle systems are made as one list and handed out by index, so the name order
		// here must match the two tuple assignments below.
		GameObject player = Scene.Player();
		var ship = player.AddComponent<playerShip>();
		ship.RotaryParts = Scene.Make("Rotary Parts", player);
		ParticleSystem[] flares = new[] { "Max", "Mid", "Min", "Right", "Left", "Brake" }.Select(n => Scene.Particles("Engine " + n, player)).ToArray();
		(ship.EngenEmmiterMax, ship.EngenEmmiterMid, ship.EngenEmmiterMin) = (flares[0], flares[1], flares[2]);
		(ship.EngenRotateR, ship.EngenRotateL, ship.StoppingEngen) = (flares[3], flares[4], flares[5]);
		ship.astiroiedExplosion = Scene.Prefab("Asteroid Explosion").AddComponent<ParticleSystem>();
		return ship;
	}

	/// <summary>
	/// Returns emission for Max, Mid, Min, right turn and left turn in that order; the brake flare
	/// is checked on its own.
	/// </summary>
	static bool[] Flares(playerShip ship)
	{
		return new[] { ship.EngenEmmiterMax, ship.EngenEmmiterMid, ship.EngenEmmiterMin, ship.EngenRotateR, ship.EngenRotateL }.Select(p => p.enableEmission).ToArray();
	}

	[Fact]
	public void TheShipFliesAtTheHudSpeedAndTurnsOnItsKeys()
	{
		Scene.New();
		playerShip ship = Ship();
		Transform t = ship.transform;
		EclipseHUD.MoveSpeed = 3;
		// At MoveSpeed 3, sixty frames are expected to carry the ship to z 3 with only the Max
		// flare lit.
		Engine.Frame(60);
		Assert.Equal(3, t.position.z, 2);
		Assert.Equal(new[] { true, false, false, false, false }, Flares(ship));

		EclipseHUD.MoveSpeed = 0;
		// With speed 0, holding q for 30 frames rolls to 40 degrees; e then runs 60 frames the
		// other way, 40 minus 80 giving -40, read back as 320.
		Scene.Hold("q", 30);
		Assert.Equal(40, t.eulerAngles.z, 2);
		Scene.Hold("e", 60);
		Assert.Equal(320, t.eulerAngles.z, 2);
		t.rotation = Quaternion.identity;
		// After the reset, w for 30 frames pitches to 30 degrees and s for 60 frames gives 30
		// minus 60, shown as 330.
		Scene.Hold("w", 30);
		Assert.Equal(30, t.eulerAngles.x, 2);
		Scene.Hold("s", 60);
		Assert.Equal(330, t.eulerAngles.x, 2);

		t.rotation = Quaternion.identity;
		EclipseHUD.MoveSpeed = 2;
		// A right turn at speed 2: 30 frames yaw the ship 30 degrees, the rotary parts bank to
		// 356, that is -4, and the Mid and left-turn flares light.
		Input.SetAxis("Horizontal", 1);
		Engine.Frame(30);
		Assert.Equal(30, t.eulerAngles.y, 2);
		Assert.Equal(356, ship.RotaryParts.transform.localRotation.eulerAngles.z, 2);
		Assert.Equal(new[] { false, true, false, false, true }, Flares(ship));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void InvertYAxisSwapsPitchAndTheFlaresFollowTheSpeedBands()
	{
		Scene.New();
		// InvertYAxis is set before the ship exists and flips w, so 30 frames pitch to 330 instead
		// of 30.
		PlayerPrefs.SetFloat("InvertYAxis", 1);
		playerShip ship = Ship();
		Scene.Hold("w", 30);
		Assert.Equal(330, ship.transform.eulerAngles.x, 2);

		// Across the tests, speed 3 lights Max, 2 and 1.5 light Mid, 0.5 lights Min and 0.2 lights
		// none, while holding f keeps the brake flare on.
		foreach ((float speed, bool[] lit) in new[] { (1.5f, new[] { false, true, false }), (0.5f, new[] { false, false, true }), (0.2f, new[] { false, false, false }) })
		{
			EclipseHUD.MoveSpeed = speed;
			Scene.Hold("f");
			Assert.Equal(lit, Flares(ship).Take(3));
			Assert.True(ship.StoppingEngen.enableEmission);
		}
		// Turning left lights the right-turn flare, and with f no longer held the brake flare goes
		// out.
		Input.SetAxis("Horizontal", -1);
		Engine.Frame();
		Assert.Equal(new[] { true, false }, Flares(ship).Skip(3));
		Assert.False(ship.StoppingEngen.enableEmission);
	}

	[Fact]
	public void RammingAnAsteroidFastDestroysItForFiveAndASuperAsteroidCostsTwenty()
	{
		Scene.New();
		playerShip ship = Ship();
		GameObject slowRock = Scene.Solid("Asteroid", 0, 0, 2.5f);
		EclipseHUD.MoveSpeed = 1;
		Engine.Frame(30);
		Assert.Equal(100f, playerHullShieldEnergy.ShieldHealth);
		Assert.True(slowRock != null);
		Object.Destroy(slowRock);

		// At speed 2, an asteroid 3 ahead is rammed within 40 frames: it is destroyed, one
		// explosion spawns and the shield drops from 100 to 95.
		GameObject asteroid = Scene.Solid("Asteroid", 0, 0, ship.transform.position.z + 3);
		EclipseHUD.MoveSpeed = 2;
		Engine.Frame(40);
		Assert.True(asteroid == null);
		Assert.Equal(1, Scene.Count("Asteroid Explosion"));
		Assert.Equal(95f, playerHullShieldEnergy.ShieldHealth);

		// A super asteroid survives the same ram and costs 20, taking the shield from 95 to 75.
		GameObject super = Scene.Solid("Super Asteroid", 0, 0, ship.transform.position.z + 3);
		Engine.Frame(40);
		Assert.True(super != null);
		Assert.Equal(75f, playerHullShieldEnergy.ShieldHealth);
	}

	[Fact]
	public void TheCameraFollowsItsObjectAndShakesAfterDamage()
	{
		Scene.New();
		GameObject player = Scene.Player(10, 0, 0);
		var follow = Scene.Make("Chase Camera").AddComponent<camera>();
		follow.followObject = player;
		Engine.Frame(120);
		Assert.InRange(Vector3.Distance(follow.transform.position, player.transform.position), 0, 0.01f);

		playerHullShieldEnergy.ShieldHealth = 100;
		playerHullShieldEnergy.Damage(40);
		Engine.Frame();
		// One frame after 40 damage, the shake reads 1.99 and the camera sits 0.01 to 3.5 away
		// from the player.
		Assert.Equal(1.99f, playerHullShieldEnergy.CameraShake, 3);
		Assert.InRange(Vector3.Distance(follow.transform.position, player.transform.position), 0.01f, 3.5f);
	}

	[Fact]
	public void TheWheelZoomsAndHoldingTheRightButtonLocksTheCursorAndTurnsTheView()
	{
		Scene.New();
		GameObject rig = Scene.Make("Camera Rig");
		var move = rig.AddComponent<camera_move_new>();
		move.cameraPosition = Scene.Make("Camera Position", rig);
		move.head = Scene.Make("Head", rig).transform;
		move.minZoom = -20;
		Engine.Frame();
		Assert.Equal(-10, move.cameraPosition.transform.localPosition.z, 3);

		Input.SetAxis("Mouse ScrollWheel", 1);
		Engine.Frame(30);
		// Five frames of -1 scroll take 15 to 10, one per frame, so the 30 forward frames that
		// would reach 20 stop at 15.
		Assert.Equal(15, move.cameraPosition.transform.localPosition.z, 3);
		Input.SetAxis("Mouse ScrollWheel", -1);
		Engine.Frame(5);
		Assert.Equal(10, move.cameraPosition.transform.localPosition.z, 3);

		Input.SetAxis("Mouse ScrollWheel", 0);
		Input.SetAxis("Mouse X", 1);
		Scene.Hold("mouse 1", 30);
		Assert.True(Screen.lockCursor);
		Assert.Equal(260, move.head.eulerAngles.y, 1);
		Engine.Frame();
		Assert.False(Screen.lockCursor);
	}

	[Fact]
	public void WithLockCameraALeftClickKeepsTheViewOnTheLockedTargetAndARightClickFreesIt()
	{
		Scene.New();
		PlayerPrefs.SetFloat("LockCamera", 1);
		PlayerPrefs.SetInt("Lock_P_01", 1);
		GameObject player = Scene.Player();
		Scene.Mount(player, "L1", -3, 0, 90);
		Scene.MainCamera(0, 10, 0);
		GameObject enemy = Scene.Solid("Fighter", -40, 0, 0);
		enemy.AddComponent<TargetableObject>();
		var view = Scene.Make("View Camera", null, 0, 5, 5).AddComponent<CamLookAtEnemy>();
		Engine.Frame();
		MissionScene.Click(enemy);
		Engine.Frame();
		Assert.Same(enemy.collider, view.target);
		Assert.InRange(Vector3.Angle(view.transform.forward, enemy.transform.position - view.transform.position), 0, 0.1f);

		Scene.Hold("mouse 1");
		enemy.transform.position = new Vector3(-40, 0, 30);
		// Holding the right button frees the view: after the enemy moves, the view stays 30 to 50
		// degrees off the enemy's direction.
		Engine.Frame();
		Assert.False(view.locked);
		Assert.InRange(Vector3.Angle(view.transform.forward, enemy.transform.position - view.transform.position), 30, 50);
	}

	[Fact]
	public void TheRadarSkyboxAndPortMarkerFollowThePlayer()
	{
		Scene.New();
		GameObject player = Scene.Player();
		var radar = Scene.Make("Radar").AddComponent<RadarCam>();
		radar.player = player;
		var sky = Scene.Make("Skybox").AddComponent<Skybox_AI>();
		sky.YRot = 1;
		var port = Scene.Make("Port").AddComponent<spinToPort>();
		var heading = Scene.Make("Heading").AddComponent<spinToPort>();
		heading.lockRotation = true;
		Engine.Frame();

		player.transform.position = new Vector3(5, 6, 7);
		player.transform.rotation = Quaternion.Euler(0, 45, 0);
		Engine.Frame(59);
		Assert.All(new Component[] { radar, sky, port, heading }, c => Assert.Equal(new Vector3(5, 6, 7), c.transform.position));
		// YRot 1 over 60 frames turns the skybox to 60 degrees; the marker with lockRotation
		// copies the player's 45 degree yaw.
		Assert.Equal(60, sky.transform.eulerAngles.y, 2);
		Assert.Equal(350, port.transform.eulerAngles.y, 2);
		Assert.Equal(45, heading.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void GridsShowOnlyWithDisplayGridAndTheCursorIsDrawnAtTheMouse()
	{
		Scene.New();
		var grids = Scene.Make("Grids").AddComponent<GridController>();
		grids.Grids = Scene.Many("Grid", 2);
		var pointer = Scene.Make("Pointer").AddComponent<MousePointer>();
		pointer.cursorImage = new Texture2D(32, 32);
		Input.mousePosition = new Vector3(100, 200, 0);
		Engine.Frame();
		Assert.All(grids.Grids, g => Assert.False(g.activeSelf));
		Assert.False(Screen.showCursor);
		Assert.Same(pointer.cursorImage, GUI.lastDrawnTexture);
		// A mouse at (100, 200) draws at x 100 - 10 and y Screen.height - 200 - 7, flipping the
		// mouse y into GUI space.
		Assert.Equal((90f, Screen.height - 207f, 32f, 32f), (GUI.lastDrawnRect.x, GUI.lastDrawnRect.y, GUI.lastDrawnRect.width, GUI.lastDrawnRect.height));

		PlayerPrefs.SetFloat("DisplayGrid", 1);
		Engine.Frame();
		Assert.All(grids.Grids, g => Assert.True(g.activeSelf));
	}
}
