/*
 * Checks the sandbox tools: spawning and removing props in slots, recentering the ball, rotating
 * the building, the Space-driven movers, the line, camera shake, slot selection, and input fields
 * that take focus on hover or double click. Two helpers count an object's direct children and read
 * its world position by name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SandboxTests : SceneTest {
	/// <summary>
	/// Enumerating a Transform yields only its direct children, so grandchildren are not counted.
	/// </summary>
	static int Children(string name) { return Host.Find(name).transform.Cast<Transform>().Count(); }
	static Vector3 Position(string name) { return Host.Find(name).transform.position; }

	[Fact]
	public void Spawner() {
		// Each spawn lands in its own slot, with the ramp at height 0.34, and each Destroy message
		// empties its slot.
		Play("", "send Spawner SpawnBouncher", "send Spawner SpawnBouncher", "send Spawner SpawnBouncherUP", "send Spawner SpawnRamp");
		Assert.Equal(2, Children("BouncerSlot"));
		Assert.Equal(1, Children("BouncerUPSlot"));
		Assert.Equal(1, Children("RampSlot"));
		Assert.Equal(0.34f, Position("Ramp(Clone)").y);
		Play("send Spawner DestroyBouncer", "send Spawner DestroyBouncerUP", "send Spawner DestroyRamp", "");
		Assert.Equal(0, Children("BouncerSlot") + Children("BouncerUPSlot") + Children("RampSlot"));
	}

	[Fact]
	public void Recenter() {
		Play("", "move Ball 3 0.5 3");
		Get<Rigidbody>("Ball").velocity = new Vector3(1, 0, 0);
		// Recenter zeroes z but keeps the x velocity of 1, while RecenterBall zeroes both.
		Play("send Recenterer Recenter");
		Assert.Equal(0, Position("Ball").z);
		Assert.Equal(1, Get<Rigidbody>("Ball").velocity.x);
		Play("move Ball 3 0.5 3", "send Recenterer RecenterBall");
		Assert.Equal(0, Position("Ball").z);
		Assert.Equal(0, Get<Rigidbody>("Ball").velocity.x);
	}

	[Fact]
	public void RotateBuilding() {
		Play("Backspace", "", "Backspace", "");
		Assert.Equal(180, Host.Find("Building").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void SpaceMovers() {
		Play("wait 1");
		// 125 Space lines turn the spinner to 25 degrees and put the Lift between 1.5 and 1.6.
		// Swing matches 90 times PingPong of the elapsed time.
		Play(Enumerable.Repeat("Space", 125).ToArray());
		Assert.Equal(25, Host.Find("Spinner").transform.eulerAngles.y, 1);
		Assert.InRange(Position("Lift").y, 1.5f, 1.6f);
		Assert.Equal(90 * Mathf.PingPong(Time.time, 1), Host.Find("Swing").transform.eulerAngles.y, 1);
	}

	[Fact]
	public void Line() {
		Play("move CubeTop 40 5 1", "");
		Assert.Equal(5, Get<LineRenderer>("Line").GetPosition(1).y);
		Assert.Equal(0, Get<LineRenderer>("Line").GetPosition(0).y);
	}

	[Fact]
	public void CameraShakeAfterHalfASecond() {
		// A shake right after start leaves z at -10. After 0.5 seconds a shake moves the camera,
		// which settles at y 2, z -10 within a second and then stays.
		Play("", "send Camera Shake", "");
		Assert.Equal(-10, Position("Camera").z);
		Play("wait 0.5", "send Camera Shake", "");
		Vector3 jolted = Position("Camera");
		Assert.NotEqual(-10, jolted.z);
		Play("wait 1", "");
		Vector3 still = Position("Camera");
		Assert.Equal(-10, still.z, 3);
		Assert.Equal(2, still.y, 3);
		Play("");
		Assert.Equal(still, Position("Camera"));
	}

	[Fact]
	public void SlotSelect() {
		// Selecting 2 then 1 leaves no Item2 clone, one active Item1 clone, and the Navigator at x
		// 50.
		Play("", "send Slots selectNav1 2", "send Slots selectNav1 1");
		Assert.Equal(50, Position("Navigator").x);
		Assert.DoesNotContain(Engine.objects, o => o.name == "Item2(Clone)");
		Assert.True(Host.Find("Item1(Clone)").activeSelf);
		Assert.Equal(50, Position("Item1(Clone)").z);
	}

	[Fact]
	public void TextFieldHover() {
		Play("", "enter TextPanel");
		Assert.False(Get<ManagerScript>("Manager").enabled);
		Assert.True(new[] { "RedWith", "RedHeight", "BluedWith", "BlueHeight" }.All(f => Get<InputField>(f).interactable));
		Play("exit TextPanel");
		Assert.True(Get<ManagerScript>("Manager").enabled);
		Assert.True(new[] { "RedWith", "RedHeight", "BluedWith", "BlueHeight" }.All(f => !Get<InputField>(f).interactable));
	}

	[Fact]
	public void DoubleClickField() {
		// One click leaves the field unfocused, and two focus it.
		Play("click NameField 1");
		Assert.False(Get<DoubleTapInput>("NameField").isFocused);
		Play("click NameField 2");
		Assert.True(Get<DoubleTapInput>("NameField").isFocused);
	}
}
