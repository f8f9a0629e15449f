/*
 * Checks the flight HUD and its helper scripts by building their scene objects by hand, running
 * engine frames and holding keys, then reading bar values, active flags and counts of spawned
 * copies. Each test starts from Scene.New, which clears saved settings and shared static state, so
 * nothing carries over between tests. Hud wires every bar, effect, red mark and ability icon the
 * HUD reads, Ready adds a saved utility and a full ability bar, and Icons reads which ability icon
 * is visible. Prefab copies are tagged with their prefab's name, so Scene.Count tells how many
 * effects or sounds were spawned.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HudTests
{
	/// <summary>
	/// The flight HUD: its bars, the ability effects, the shield overcharge, the red "not ready"
	/// marks, the ability icons, with the player (hull and shield full, as the ship starts) and the
	/// sound control for the ready sound.
	/// </summary>
	static EclipseHUD Hud()
	{
		Scene.Player();
		// Scene.New leaves hull and shield at 0, so they are set to full here before any bar is
		// read.
		playerHullShieldEnergy.HullHealth = playerHullShieldEnergy.ShieldHealth = 100;
		Scene.Sound();
		var hud = Scene.Make("HUD").AddComponent<EclipseHUD>();
		// The names are made in the order they are unpacked below, so reordering this list moves
		// sliders into the wrong fields.
		UISlider[] bars = new[] { "Hull", "Hull Fade", "Shield", "Shield Fade", "Speed", "Mega", "Ability", "Overcharge" }.Select(n => Scene.Make(n + " Bar").AddComponent<UISlider>()).ToArray();
		(hud.health, hud.healthfade, hud.shield, hud.shieldfade) = (bars[0], bars[1], bars[2], bars[3]);
		(hud.speed, hud.MegaTimer, hud.AbilityBar, hud.Shieldoverchargebar) = (bars[4], bars[5], bars[6], bars[7]);
		(hud.healParticle, hud.overShield, hud.speedBoost, hud.EMP) = (Scene.Prefab("Heal Effect"), Scene.Prefab("Shield Effect"), Scene.Prefab("Boost Effect"), Scene.Prefab("EMP Effect"));
		hud.SHIELDOVERCHARGE = Scene.Make("Shield Overcharge");
		(hud.MegaTimerButtonRed, hud.AbilityTimerButtonRed) = (Scene.Make("Mega Red"), Scene.Make("Ability Red"));
		hud.AbilityIconController = Scene.Make("Ability Icons");
		var icons = hud.AICScript = hud.AbilityIconController.AddComponent<AbilityIconController>();
		// The icons are children of the icon controller, so hiding the controller hides them all.
		GameObject[] icon = new[] { "Boost", "EMP", "Repair", "Shield" }.Select(n => Scene.Make(n + " Icon", hud.AbilityIconController)).ToArray();
		(icons.BoostIcon, icons.EMPIcon, icons.RepairIcon, icons.ShieldIcon) = (icon[0], icon[1], icon[2], icon[3]);
		return hud;
	}

	static bool[] Icons(EclipseHUD hud)
	{
		// activeInHierarchy counts an icon as hidden when its parent controller is hidden. The
		// order boost, EMP, repair, shield matches the saved utility codes 1 to 4 used by the
		// ability tests.
		return new[] { hud.AICScript.BoostIcon, hud.AICScript.EMPIcon, hud.AICScript.RepairIcon, hud.AICScript.ShieldIcon }.Select(i => i.activeInHierarchy).ToArray();
	}

	/// <summary>The HUD with that utility saved and a full ability bar, one frame on.</summary>
	static EclipseHUD Ready(int utility)
	{
		// Saved before Hud so the utility code is already there when the HUD's scripts run their
		// first frame.
		PlayerPrefs.SetInt("Lock_Bdg_01", utility);
		EclipseHUD hud = Hud();
		hud.AbilityBar.value = 1;
		Engine.Frame();
		return hud;
	}

	[Fact]
	public void TheBarsFollowTheShipAndTheThrottleStepsBetweenZeroAndFour()
	{
		Scene.New();
		EclipseHUD hud = Hud();
		Engine.Frame();
		// With hull and shield at 100, 150 damage empties the shield and takes 50 from the hull,
		// so the bars read 0.5 and 0.
		playerHullShieldEnergy.Damage(150);
		Engine.Frame(60);
		Assert.Equal((0.5f, 0f), (hud.health.value, hud.shield.value));
		// The fade bars lag behind: 60 frames after the hit they are still near 0.9, and only
		// after 300 more do they reach 0.5.
		Assert.InRange(hud.healthfade.value, 0.89f, 0.91f);
		Assert.InRange(hud.shieldfade.value, 0.89f, 0.91f);
		Engine.Frame(300);
		Assert.Equal(0.5f, hud.healthfade.value);
		// Raising the hull lifts the fade bar within one frame, unlike its slow fall after damage.
		playerHullShieldEnergy.HullHealth = 70;
		Engine.Frame();
		Assert.Equal(0.7f, hud.healthfade.value);

		// Holding r for 100 frames tops the throttle out at 4, where the speed bar reads 1;
		// holding f brings it back to 0.
		Scene.Hold("r", 100);
		Assert.InRange(EclipseHUD.MoveSpeed, 3.99f, 4.01f);
		Assert.InRange(hud.speed.value, 0.99f, 1.01f);
		Scene.Hold("f", 100);
		Assert.InRange(EclipseHUD.MoveSpeed, 0, 0.01f);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TheMegaAndAbilityBarsFillAndEachRingsOnceWhenFull()
	{
		Scene.New();
		EclipseHUD hud = Hud();
		// 12.5 is half of the 25 at which the mega bar fills, so the bar reads 0.5 and its red
		// mark stays on.
		MegaWeaponFire.MegaTimer = 12.5f;
		hud.AbilityBar.value = 0.9995f;
		Engine.Frame();
		Assert.Equal(0.5f, hud.MegaTimer.value);
		Assert.True(hud.MegaTimerButtonRed.activeSelf);
		Assert.True(hud.AbilityBar.value > 0.9995f);
		Engine.Frame(10);
		Assert.Equal(1f, hud.AbilityBar.value);
		Assert.False(hud.AbilityTimerButtonRed.activeSelf);
		// One ready sound after ten frames at full shows it rings once when the bar fills, not
		// every frame.
		Assert.Equal(1, Scene.Count("Ability Ready"));

		MegaWeaponFire.MegaTimer = 25;
		Engine.Frame(10);
		Assert.False(hud.MegaTimerButtonRed.activeSelf);
		Assert.Equal(2, Scene.Count("Ability Ready"));
	}

	[Fact]
	public void TheSpeedBarFadesOnlyAfterTheThrottleKeysStop()
	{
		Scene.New();
		var bar = Scene.Make("Speed Bar").AddComponent<UISlider>();
		bar.gameObject.AddComponent<FadeAwaySpeedBar>();
		bar.alpha = 0;
		Engine.Frame();
		// Any throttle key shows the bar at once; it stays fully shown for 190 frames after
		// release, then fades to 0 over about the next 120.
		Scene.Hold("r", 5);
		Assert.Equal(1f, bar.alpha);
		Engine.Frame(190);
		Assert.Equal(1f, bar.alpha);
		Engine.Frame(20);
		Assert.InRange(bar.alpha, 0.85f, 0.95f);
		Engine.Frame(100);
		Assert.InRange(bar.alpha, -0.01f, 0f);
	}

	[Fact]
	public void TheHullAndShieldBarsScaleWithTheirHealth()
	{
		Scene.New();
		var bars = Scene.Make("Player HUD").AddComponent<playerHud>();
		(bars.PlayerHealth, bars.PlayerShield, bars.PlayerEnergyControl) = (Scene.Make("Hull"), Scene.Make("Shield"), Scene.Make("Energy"));
		(playerHullShieldEnergy.HullHealth, playerHullShieldEnergy.ShieldHealth) = (40, 100);
		Engine.Frame();
		// Each bar's x scale is its health over 100: hull 40 gives 0.4, shield 100 gives 1.
		Assert.Equal((0.4f, 1f, 1f), (bars.PlayerHealth.transform.localScale.x, bars.PlayerShield.transform.localScale.x, bars.PlayerEnergyControl.transform.localScale.x));
	}

	[Fact]
	public void TheSavedBoostShowsItsIconAndCSpeedsTheShipToTwentyEasingBackToFour()
	{
		Scene.New();
		EclipseHUD hud = Ready(1);
		Assert.Equal(new[] { true, false, false, false }, Icons(hud));

		// Firing empties the ability bar and spawns one boost effect; the speed reads 19.95 at
		// once and eases back near 4 over 400 frames.
		Scene.Hold("c");
		Assert.Equal(0f, hud.AbilityBar.value);
		Assert.Equal(1, Scene.Count("Boost Effect"));
		Assert.Equal(19.95f, EclipseHUD.MoveSpeed, 3);
		Engine.Frame(400);
		Assert.InRange(EclipseHUD.MoveSpeed, 3.95f, 4.0f);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void EmpDisablesTheNamedEnemiesForThreeHundredFrames()
	{
		Scene.New();
		EclipseHUD hud = Ready(2);
		battleship_AI battleship = Scene.Battleship(0, 0, 300);
		corvette_AI corvette = Scene.Corvette(0, 0, -300);
		// The second fighter is named Fighter(Clone), and the test expects the EMP to leave it
		// untouched.
		fighter_AI fighter = Scene.Fighter(300, 0, 0), clone = Scene.Fighter(-300, 0, 0, "Fighter(Clone)");
		dreadnaught_AI dreadnaught = Scene.Dreadnaught(0, 300, 0);
		Engine.Frame();
		Assert.Equal(new[] { false, true, false, false }, Icons(hud));

		// After the key frame and one more, every named enemy is disabled and the battleship's
		// first fire point hidden; 298 frames later the flags clear, and the fire point returns on
		// the next frame.
		Scene.Hold("c");
		Assert.Equal(1, Scene.Count("EMP Effect"));
		Engine.Frame();
		Assert.Equal(new[] { true, true, true, true, false }, new[] { battleship.EMP, corvette.EMP, fighter.EMP, dreadnaught.EMP, clone.EMP });
		Assert.False(battleship.FirePoint1.activeSelf);
		Engine.Frame(298);
		Assert.Equal(new[] { false, false, false, false }, new[] { battleship.EMP, corvette.EMP, fighter.EMP, dreadnaught.EMP });
		Engine.Frame();
		Assert.True(battleship.FirePoint1.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void RepairHealsTheHullUpToAHundred()
	{
		Scene.New();
		EclipseHUD hud = Ready(3);
		// From 50 the hull gains about 15 over the first hundred frames, and the heal stops at
		// 100.
		playerHullShieldEnergy.HullHealth = 50;
		Scene.Hold("c");
		Engine.Frame(99);
		Assert.Equal(65f, playerHullShieldEnergy.HullHealth, 2);
		Assert.Equal(1, Scene.Count("Heal Effect"));
		Engine.Frame(400);
		Assert.Equal(100f, playerHullShieldEnergy.HullHealth);
	}

	[Fact]
	public void ShieldOverchargeShowsItsBarRaisesTheShieldAndThenDrains()
	{
		Scene.New();
		EclipseHUD hud = Ready(4);
		// From an empty shield the overcharge reaches about half after 50 frames and 100 after
		// 110, and its bar hides again by 260.
		playerHullShieldEnergy.ShieldHealth = 0;
		Scene.Hold("c");
		Assert.True(hud.SHIELDOVERCHARGE.activeSelf);
		Assert.Equal(1, Scene.Count("Shield Effect"));
		Engine.Frame(50);
		Assert.InRange(playerHullShieldEnergy.ShieldHealth, 40, 60);
		Engine.Frame(60);
		Assert.Equal(100f, playerHullShieldEnergy.ShieldHealth);
		Engine.Frame(150);
		Assert.False(hud.SHIELDOVERCHARGE.activeSelf);
	}

	[Fact]
	public void NoAbilityFiresWithoutAFullBarOrASavedUtilityAndHoldingEightRestoresTheShip()
	{
		Scene.New();
		EclipseHUD hud = Ready(0);
		// Code 0 hides the whole icon controller, and pressing c then leaves the full bar
		// untouched.
		Assert.False(hud.AbilityIconController.activeSelf);
		Scene.Hold("c");
		Assert.Equal(1f, hud.AbilityBar.value);

		Scene.New();
		PlayerPrefs.SetInt("Lock_Bdg_01", 1);
		hud = Hud();
		hud.AbilityBar.value = 0.5f;
		Scene.Hold("c");
		Assert.Equal((0, 0f), (Scene.Count("Boost Effect"), EclipseHUD.MoveSpeed));

		(playerHullShieldEnergy.HullHealth, playerHullShieldEnergy.ShieldHealth) = (10, 10);
		// A 29-frame hold of 8 changes nothing; a 30-frame hold restores hull and shield to 100.
		Scene.Hold("8", 29);
		Assert.Equal(10f, playerHullShieldEnergy.HullHealth);
		Scene.Hold("8", 30);
		Assert.Equal((100f, 100f), (playerHullShieldEnergy.HullHealth, playerHullShieldEnergy.ShieldHealth));
	}
}
