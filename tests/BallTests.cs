/*
 * Plays input lines into the scene and checks how the ball is taken, carried, kicked, shot, passed
 * and power-shot. It reads the ball's FakeBall and Rigidbody by name after each Play, and state
 * carries across Play calls within a test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BallTests : SceneTest {
	/// <summary>
	/// Both properties look "Ball" up again on every read rather than keeping a reference.
	/// </summary>
	static FakeBall Ball { get { return Get<FakeBall>("Ball"); } }
	static Rigidbody Body { get { return Get<Rigidbody>("Ball"); } }

	[Fact]
	public void Dribble() {
		Play("wait 1", "move DribbleCollider 0 0.5 5", "", "move DribbleCollider 3 0.5 8", "wait 0.1");
		Assert.Equal("DribbleCollider", Ball.ControllingFeet.name);
		Assert.Equal(1, Ball.playerId);
		Assert.Equal(3, Body.position.x, 2);
		Assert.Equal(8, Body.position.z, 2);
		// After the trigger the ball heads back to Feet: midway (x between -4.5 and 2.5) at first,
		// and at -5 one second later.
		Play("send Ball OnFeetTriggerEntered", "wait 0.1");
		Assert.Equal("Feet", Ball.ControllingFeet.name);
		Assert.InRange(Body.position.x, -4.5f, 2.5f);
		Play("wait 1");
		Assert.Equal(-5, Body.position.x, 2);
	}

	[Fact]
	public void ShootAlongTheFeetWithAtMostMaximumForce() {
		Host.Find("DribbleCollider").transform.eulerAngles = new Vector3(0, 90, 0);
		Play("wait 1", "move DribbleCollider 0 0.5 5", "");
		// Fifty Kick lines charge player 1's kick. The ball is still at rest 0.4 later, then moves
		// at 25 along x, the turned feet's direction.
		Play(Enumerable.Repeat("1.Kick", 50).ToArray());
		Play("", "wait 0.4");
		Assert.Equal(0, Body.velocity.magnitude, 2);
		Play("wait 0.2");
		Assert.Equal(25, Body.velocity.x, 2);
		Assert.Equal(0, Body.velocity.z, 2);
		Assert.Null(Ball.ControllingFeet);
		// A second kick from 25 still leaves 25, so the speed does not grow past that value.
		Play("1.Kick", "", "wait 0.6");
		Assert.Equal(25, Body.velocity.x, 2);
		Assert.Equal("", errors.ToString());
	}

	[Fact]
	public void ShootLiftsPassScalesAndControlPauses() {
		// A shot of 0.5 gives speed 15 with upward lift, and the feet cannot retake the ball until
		// half a second has passed.
		Play("", "send Ball DoShoot 0.5", "");
		Assert.Equal(15, Body.velocity.magnitude, 2);
		Assert.True(Body.velocity.y > 0);
		Play("send Ball OnFeetTriggerEntered");
		Assert.Null(Ball.ControllingFeet);
		Play("wait 0.5", "send Ball OnFeetTriggerEntered");
		Assert.Equal("Feet", Ball.ControllingFeet.name);
		Host.Start();
		Play("");
		// A pass along (2, 0, 0) with 0 gives x velocity 4.
		Ball.DoPass(new Vector3(2, 0, 0), 0);
		Play("");
		Assert.Equal(4, Body.velocity.x, 2);
	}

	[Fact]
	public void PowerShot() {
		Play("", "send Ball DoPowerShot", "send Ball OnFeetTriggerEntered", "");
		Assert.True(Ball.IsDoingPowerShot());
		Assert.True(Body.isKinematic);
		Assert.Null(Ball.ControllingFeet);
		Assert.Equal(1, Get<SphereCollider>("Ball").radius);
		Play("move Ball 5 0.5 5", "");
		Assert.True(Ball.IsDoingPowerShot());
		Play("move Ball 0 0.5 -5", "");
		Assert.False(Ball.IsDoingPowerShot());
		Assert.False(Body.isKinematic);
		Assert.Equal(0.5f, Get<SphereCollider>("Ball").radius);
	}
}
