/*
 * Tests of the smaller effect and interface scripts, each in a fresh scene. They cover pausing and
 * the toggles that switch it, recolouring, the target bracket's size, shrinking inside boxes,
 * pulsing, light fades, rendering by range, timed removal and the HUD bars. Each test builds
 * objects with the Scene helpers and adds the script under test. It then runs frames with
 * Engine.Frame, or key holds with Scene.Hold, and checks transforms, flags, colours or sizes.
 * Messages such as OnClick and MakeItRed are sent with SendMessage, as the interface would send
 * them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectTests
{
	/// <summary>
	/// Makes a toggle that either turns pausing on or turns it off; its two flags are always set
	/// opposite to each other.
	/// </summary>
	static NewUIToggle Toggle(string name, bool enablePausing)
	{
		var toggle = Scene.Make(name).AddComponent<NewUIToggle>();
		(toggle.EnablePausing, toggle.DisablePausing) = (enablePausing, !enablePausing);
		return toggle;
	}

	[Fact]
	public void PPausesAndResumesOnlyWhilePausingIsEnabledAndTogglesSwitchThatAndTheirLists()
	{
		Scene.New();
		var pause = Scene.Make("Pause").AddComponent<Pause>();
		(pause.DimmingScreen, pause.PausedMenu) = (Scene.Make("Dimming"), Scene.Make("Paused Menu"));
		NewUIToggle off = Toggle("Open Map", false), on = Toggle("Close Map", true);
		GameObject map = Scene.Make("Map"), hud = Scene.Make("HUD");
		(off.Activate, off.Deactivate, on.Activate, on.Deactivate) = (new[] { map }, new[] { hud }, new[] { hud }, new[] { map });
		Engine.Frame();
		Assert.False(pause.PausedMenu.activeSelf);

		// The first hold of P pauses. The time scale and this frame's delta are both 0, since the
		// delta is the host's step times the time scale, and the dimming screen and pause menu
		// show.
		Scene.Hold("p");
		Engine.Frame();
		Assert.Equal((0f, 0f), (Time.timeScale, Time.deltaTime));
		Assert.True(pause.DimmingScreen.activeSelf && pause.PausedMenu.activeSelf);
		// No frame is run between this second hold and the asserts, so the resume and the hidden
		// menus are expected as soon as the hold returns.
		Scene.Hold("p");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pause.DimmingScreen.activeSelf || pause.PausedMenu.activeSelf);
		// Pauses once more but resumes through Unpause rather than the key; the time scale is back
		// to 1 after a frame.
		Scene.Hold("p");
		pause.Unpause();
		Engine.Frame();
		Assert.Equal(1f, Time.timeScale);

		// The Open Map toggle shows the map, hides the HUD and turns pausing off, so a hold of P
		// leaves the time scale at 1. The Close Map toggle reverses all three, and P pauses again.
		off.gameObject.SendMessage("OnClick");
		Assert.Equal((true, false, false), (map.activeSelf, hud.activeSelf, Pause.PauseEnabled));
		Scene.Hold("p");
		Assert.Equal(1f, Time.timeScale);
		on.gameObject.SendMessage("OnClick");
		Assert.Equal((false, true, true), (map.activeSelf, hud.activeSelf, Pause.PauseEnabled));
		Scene.Hold("p");
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void ColourChangeRecoloursItsWidget()
	{
		Scene.New();
		var sprite = Scene.Make("Border").AddComponent<UISprite>();
		sprite.gameObject.AddComponent<ColourChange>();
		// Each message recolours the sprite at once, with no frame run between.
		foreach ((string message, Color colour) in new[] { ("MakeItRed", Color.red), ("MakeItGreen", Color.green), ("MakeItBlue", Color.blue) })
		{
			sprite.gameObject.SendMessage(message);
			Assert.Equal(colour, sprite.color);
		}
	}

	[Fact]
	public void TheTargetBracketResizesUnderALockAndBackOutsideOne()
	{
		Scene.New();
		GameObject idle = Scene.Make("Idle Target"), locked = Scene.Make("EnemyLock Target");
		GameObject bracket = Scene.Make("Bracket", idle);
		// The bracket starts under the idle target. Moving it under the lock target and running a
		// frame gives it the lock size, and moving it back gives the idle size. A reparent keeps
		// the world scale, so the exact sizes checked come from the script, not from the move.
		bracket.AddComponent<CustomResizeSprite>();
		Engine.Frame();
		bracket.transform.parent = locked.transform;
		Engine.Frame();
		Assert.Equal(new Vector3(2.92f, 0.66f, 1f), bracket.transform.localScale);
		bracket.transform.parent = idle.transform;
		Engine.Frame();
		Assert.Equal(new Vector3(2.09988f, 0.3564f, 2.64564f), bracket.transform.localScale);

		bracket.transform.parent = locked.transform;
		Engine.Frame();
		// With no parent at all, which counts as outside a lock, the idle size is back within two
		// frames.
		bracket.transform.parent = null;
		Engine.Frame(2);
		Assert.Equal(new Vector3(2.09988f, 0.3564f, 2.64564f), bracket.transform.localScale);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AnEntityShrinksInsideItsBoxesAndRegrowsAfterLeaving()
	{
		Scene.New();
		GameObject entity = Scene.Solid("Entity", 0, 0, 0);
		entity.transform.localScale = new Vector3(2, 2, 2);
		// The rigidbody is what lets the entity's pairs with the boxes count, since Physics.Step
		// skips any pair where neither side has one.
		entity.AddComponent<Rigidbody>();
		var resize = entity.AddComponent<EntityResize>();
		// Only the box at x 20 is given to the script. The box at x -20 is a solid it does not
		// watch, so ten frames inside that box leave the scale at 2.
		resize.Box3 = Scene.Solid("Box", 20, 0, 0, 5);
		Scene.Solid("Other Box", -20, 0, 0, 5);
		Engine.Frame();
		entity.transform.position = new Vector3(-20, 0, 0);
		Engine.Frame(10);
		Assert.Equal(new Vector3(2, 2, 2), entity.transform.localScale);

		entity.transform.position = new Vector3(20, 0, 0);
		// Three hundred frames inside its box shrink the entity to 0.6 across. Three hundred
		// frames well outside, at x 100, bring it to 1.1, not back to its starting 2.
		Engine.Frame(300);
		Assert.Equal(0.6f, entity.transform.localScale.x, 2);
		entity.transform.position = new Vector3(100, 0, 0);
		Engine.Frame(300);
		Assert.Equal(1.1f, entity.transform.localScale.x, 2);
	}

	[Fact]
	public void GrowAndShrinkAddsTheSineOfTheClockToScaleAndTurn()
	{
		Scene.New();
		var pulse = Scene.Make("Pulse").AddComponent<GrowAndShrink>();
		(pulse.rate, pulse.range, pulse.rotate, pulse.rotatey, pulse.rateR, pulse.rangeR) = (1, 0.1f, true, true, 1, 2);
		Engine.Frame(60);
		float sine = Mathf.Sin(Time.timeSinceLevelLoad);
		Assert.Equal(1 + 0.1f * sine, pulse.transform.localScale.x, 3);
		Assert.Equal(2 * sine, pulse.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void ALightFadesOnceWhatItWatchesIsGone()
	{
		Scene.New();
		GameObject station = Scene.Make("Station");
		var fade = Scene.Make("Station Light").AddComponent<LightingFade>();
		// The light watches for Station: while that object stands its range is 10, and six frames
		// after it is destroyed the range is down to 7.
		fade.CheckFor = "Station";
		Light light = fade.gameObject.AddComponent<Light>();
		Engine.Frame(5);
		Assert.Equal(10f, light.range);
		Object.Destroy(station);
		Engine.Frame(6);
		Assert.Equal(7f, light.range, 3);
	}

	[Fact]
	public void RenderAtRangeShowsWithinOrBeyondItsRange()
	{
		Scene.New();
		GameObject player = Scene.Player();
		// Both beacons sit at x 30, inside the range of 50 from the player. Near renders only
		// within range, and far, with min set, only beyond it. Moving the player to x -40 makes
		// the distance 70, so the two swap.
		var near = Scene.Make("Near Beacon", null, 30, 0, 0).AddComponent<RenderAtRange>();
		var far = Scene.Make("Far Beacon", null, 30, 0, 0).AddComponent<RenderAtRange>();
		far.min = true;
		foreach (RenderAtRange r in new[] { near, far })
		{
			r.renderRange = 50;
			r.gameObject.AddComponent<MeshRenderer>();
		}
		Engine.Frame();
		Assert.Equal((true, false), (near.renderer.enabled, far.renderer.enabled));
		player.transform.position = new Vector3(-40, 0, 0);
		Engine.Frame();
		Assert.Equal((false, true), (near.renderer.enabled, far.renderer.enabled));
	}

	[Fact]
	public void EffectsGoWhenThePlayerIsGoneOrTheirTimeIsUp()
	{
		Scene.New();
		GameObject player = Scene.Player();
		GameObject trail = Scene.Make("Trail"), spark = Scene.Make("Spark");
		trail.AddComponent<DestroyIfNoPlayer>();
		// With a clean time of 1, the spark still stands after 55 frames and is gone by 65.
		spark.AddComponent<cleanUp>().cleanTime = 1;
		Engine.Frame(55);
		Assert.True(trail && spark);
		Engine.Frame(10);
		Assert.True(spark == null);
		// Destroy takes effect at the frame's end, so the player is gone after the first frame and
		// the trail after the second.
		Object.Destroy(player);
		Engine.Frame(2);
		Assert.True(trail == null);
	}

	[Fact]
	public void TheHudSpritesNarrowAtStartAndOnEachAPress()
	{
		Scene.New();
		GameObject root = Scene.Make("UI Root");
		var sprite = Scene.Make("Bar", root).AddComponent<UISprite>();
		sprite.width = 200;
		// The bar sits under UI Root beside a messenger object. The first frame narrows it from
		// 200 to 150, and a hold of A takes another 50 off, down to 100.
		sprite.gameObject.AddComponent<UpdateDimension>();
		Scene.Make("Messenger").AddComponent<MessengerToHud>();
		Engine.Frame();
		Assert.Equal(150, sprite.width);
		Scene.Hold("a");
		Assert.Equal(100, sprite.width);
	}
}
