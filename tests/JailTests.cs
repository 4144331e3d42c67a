/*
 * Checks the game's flow from typed input: title to play, menu and player joining, killing and
 * reviving prisoners, pause and help, the gamepad window, bullet time with its budget and
 * cooldown, quality levels, restart, quit and speed. Assertions read object activity, camera
 * effects, Time.timeScale, quality level and PuppetMaster state, so each test also pins global
 * values those scripts change.
 */
using System.Linq;
using RootMotion.Dynamics;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class JailTests : SceneTest {
	/// <summary>
	/// Reads the state of the PuppetMaster on the object named "Prisoner" plus n, e.g. Prisoner1.
	/// </summary>
	static PuppetMaster.State Prisoner(int n) { return Get<PuppetMaster>("Prisoner" + n).state; }

	[Fact]
	public void TitleScreen() {
		Play("");
		Assert.True(Active("Logo"));
		Assert.False(Active("MainUi"));
		Assert.True(Get<BlurOptimized>("Camera").enabled);
		// Jump leaves the title: the logo and blur go, the game runs, and the tutorial window
		// closes between 5.4 and 5.6 seconds later.
		Play("0.Jump", "");
		Assert.False(Active("Logo"));
		Assert.True(Active("MainUi"));
		Assert.False(Get<BlurOptimized>("Camera").enabled);
		Assert.True(Active("TutorialWindow"));
		Assert.True(Get<Jailgame>("Jailgame").gameruns);
		Play("wait 5.4");
		Assert.True(Active("TutorialWindow"));
		Play("wait 0.2");
		Assert.False(Active("TutorialWindow"));
	}

	[Fact]
	public void KillAll() {
		Play("send Manager Kill", "wait 2.9");
		Assert.Equal(PuppetMaster.State.Dead, Prisoner(1));
		Assert.Equal(PuppetMaster.State.Dead, Prisoner(2));
		Play("wait 0.2");
		Assert.Equal(PuppetMaster.State.Alive, Prisoner(1));
		Assert.Equal(PuppetMaster.State.Alive, Prisoner(2));
	}

	[Fact]
	public void PuppetKeys() {
		// K kills Prisoner1 and the next line shows it alive again. F freezes it, and R revives it
		// after Manager's Kill.
		Play("K");
		Assert.Equal(PuppetMaster.State.Dead, Prisoner(1));
		Play("");
		Assert.Equal(PuppetMaster.State.Alive, Prisoner(1));
		Play("F");
		Assert.Equal(PuppetMaster.State.Frozen, Prisoner(1));
		Play("send Manager Kill", "", "R");
		Assert.Equal(PuppetMaster.State.Alive, Prisoner(1));
	}

	[Fact]
	public void PauseAndHelp() {
		// Escape shows help and sets the time scale to 0, and a second press restores 1. EscOn and
		// EscOff do the same by message.
		Play("Escape");
		Assert.True(Active("Help"));
		Assert.Equal(0, Time.timeScale);
		Play("", "Escape");
		Assert.False(Active("Help"));
		Assert.Equal(1, Time.timeScale);
		Play("send Manager EscOn", "");
		Assert.Equal(0, Time.timeScale);
		Play("send Manager EscOff", "");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void GamepadWindow() {
		Play("0.Jump", "", "0.Select", "", "");
		Assert.True(Active("GamepadWindow"));
		Assert.True(Active("MenuGamepadWindow"));
		Assert.Equal(0, Time.timeScale);
		Play("0.Select", "", "");
		Assert.False(Active("GamepadWindow"));
		Assert.False(Active("MenuGamepadWindow"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BulletTime() {
		Play("0.Bullettime", "wait 1");
		ManagerScript manager = Get<ManagerScript>("Manager");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(Get<ColorCorrectionCurves>("Camera").enabled);
		Assert.True(Get<VignetteAndChromaticAberration>("Camera").enabled);
		Assert.Equal(PuppetMaster.Mode.Kinematic, Get<PuppetMaster>("Prisoner1").mode);
		// The slider value tracks the manager's timer divided by 5, e.g. a timer of 4 shows 0.8.
		Assert.Equal(manager.timer / 5, Get<Slider>("BullettimeSlider").value, 2);
	}

	[Fact]
	public void BulletTimeBudgetAndCooldown() {
		ManagerScript manager = Get<ManagerScript>("Manager");
		// Bullet time is still on at 9.8 and off by 10.2, and then effects, puppet mode and time
		// scale return to normal. A press 4 seconds later only lowers the timer by 1 and stays
		// off, while after 17 more seconds it turns on.
		Play("0.Bullettime", "wait 9.8");
		Assert.True(manager.Bullettime);
		Play("wait 0.4");
		Assert.False(manager.Bullettime);
		Assert.False(Get<ColorCorrectionCurves>("Camera").enabled);
		Assert.Equal(PuppetMaster.Mode.Active, Get<PuppetMaster>("Prisoner1").mode);
		Assert.Equal(1, Time.timeScale);
		float timer = manager.timer;
		Play("wait 4", "0.Bullettime", "");
		Assert.Equal(timer - 1, manager.timer, 1);
		Assert.False(manager.Bullettime);
		Play("wait 17", "0.Bullettime", "");
		Assert.True(manager.Bullettime);
	}

	[Fact]
	public void Quality() {
		// Two decreases reach 3, and an increase then Alpha7 reach 5. The next test shows that at
		// 5 an increase holds 5 while Alpha7 wraps to 0.
		Play("send Manager DecreaseLevel", "send Manager DecreaseLevel");
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Play("send Manager IncreaseLevel", "Alpha7");
		Assert.Equal(5, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void QualityWrapsAndStopsAtTheTop() {
		Play("send Manager IncreaseLevel");
		Assert.Equal(5, QualitySettings.GetQualityLevel());
		Play("Alpha7");
		Assert.Equal(0, QualitySettings.GetQualityLevel());
	}

	[Fact]
	public void RestartQuitSpeed() {
		Play("0.Jump", "", "send Manager Restart", "", "");
		Assert.True(Get<ManagerScript>("Manager").isStartScreen);
		Assert.True(Active("Logo"));
		Play("0.Jump", "");
		// With end set, the next Jump returns to the start screen.
		Get<ManagerScript>("Manager").end = true;
		Play("0.Jump", "", "", "");
		Assert.True(Get<ManagerScript>("Manager").isStartScreen);
		Play("send Manager SlowMo");
		Assert.Equal(0.5f, Time.timeScale);
		Play("send Manager NormalSoeed");
		Assert.Equal(1, Time.timeScale);
		Play("send Manager Quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MenuTitleAndPlayersJoining() {
		Play("0.Jump", "");
		Assert.False(Active("MenuLogo"));
		Assert.False(Get<BlurOptimized>("MenuCamera").enabled);
		Assert.Equal("menu_close", Get<Animator>("Menu").state);
		Assert.True(Active("StartupWindow"));
		// Start from players 0 to 3 turns on all four player toggles and both camera toggles.
		Play("0.Start", "", "1.Start", "2.Start", "3.Start");
		Assert.True(new[] { "PlayerOneToggle", "PlayerTwoToggle", "PlayerThreeToggle", "PlayerFourToggle", "PlayerCam", "MultiCam" }.All(t => Get<Toggle>(t).isOn));
		Play("wait 5.5");
		Assert.False(Active("StartupWindow"));
		// Calls Host.Start again, as the constructor does, before leaving the title by message.
		Host.Start();
		Play("send Title ExitStartScreenFromLogo", "");
		Assert.True(Active("MenuLogo"));
		Assert.True(Active("StartupWindow"));
	}
}
