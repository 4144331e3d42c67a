/*
 * Checks the fighting rigs driven by typed input: aiming at the closest target, a punch blast, the
 * boxer's grab, pull, dive and kick, and the kicker's IK. Assertions pin exact Final IK solver
 * weights, effector positions and PuppetMaster states and muscle weights that the scripts set.
 */
using RootMotion.Demos;
using RootMotion.Dynamics;
using RootMotion.FinalIK;
using UnityEngine;
using Xunit;

public class FightTests : SceneTest {
	[Fact]
	public void AimAtTheClosestTarget() {
		AimIK aim = Get<AimIK>("Aimer");
		// H aims at Target2 with weight 0.06 and sets Prisoner1's muscle weight to 0.1. After
		// Target3 is moved to (10, 0, 1), H targets Target3 but leaves the AimIK disabled.
		Play("H");
		Assert.True(aim.enabled);
		Assert.Equal("Target2", aim.solver.target.name);
		Assert.Equal(0.06f, aim.solver.IKPositionWeight, 3);
		Assert.Equal(0.1f, Get<PuppetMaster>("Prisoner1").muscleWeight);
		Play("move Target3 10 0 1", "", "H");
		Assert.False(aim.enabled);
		Assert.Equal("Target3", aim.solver.target.name);
	}

	[Fact]
	public void PunchBlast() {
		Play("move Player1 -30 0 0", "0.Hit", "", "");
		Vector3 blast = Get<Rigidbody>("Crate").velocity;
		Assert.True(blast.x > 0);
		Play("wait 0.5");
		Assert.Equal(blast, Get<Rigidbody>("Crate").velocity);
	}

	[Fact]
	public void PunchNeedsAPlayerAndStaysInTheRadius() {
		// Without Player1 moved, the hit leaves the crate still. With Player1 at x -30 but the
		// crate at (-30, 0.5, 13.5), the crate stays still too.
		Play("0.Hit", "", "");
		Assert.Equal(0, Get<Rigidbody>("Crate").velocity.magnitude);
		Play("move Crate -30 0.5 13.5", "move Player1 -30 0 0", "0.Hit", "", "");
		Assert.Equal(0, Get<Rigidbody>("Crate").velocity.magnitude);
	}

	[Fact]
	public void GrabPullDiveKick() {
		FBIKBoxing_new boxer = Get<FBIKBoxing_new>("Boxer");
		Play("", "0.Grab");
		Assert.Equal(600, boxer.Behaviorpuppet.collisionResistance.floatValue);
		Assert.True(boxer.ik.enabled);
		Assert.Equal(21, boxer.ik.solver.GetEffector(boxer.effector).position.x, 1);
		Assert.Equal(1, boxer.ik.solver.GetEffector(boxer.effector).positionWeight);
		Assert.Equal(1, boxer.aim.solver.IKPositionWeight);
		// The third Grab pulls the boxer toward negative x. One more line resets resistance to 300
		// and both weights to 0.
		Play("0.Grab", "0.Grab");
		Assert.True(boxer.rb.velocity.x < 0);
		Play("");
		Assert.Equal(300, boxer.Behaviorpuppet.collisionResistance.floatValue);
		Assert.False(boxer.ik.enabled);
		Assert.Equal(0, boxer.ik.solver.GetEffector(boxer.effector).positionWeight);
		Assert.Equal(0, boxer.aim.solver.IKPositionWeight);
		// The boxer is Dead after 2.9 and Alive after 3.1, which puts the revive between those
		// times.
		Play("0.Dive", "wait 2.9");
		Assert.Equal(PuppetMaster.State.Dead, boxer.puppetMaster.state);
		Play("wait 0.2");
		Assert.Equal(PuppetMaster.State.Alive, boxer.puppetMaster.state);
		Play("0.Kick", "");
		Assert.Contains("Kick", boxer.animator.triggers);
		// With aim cleared, Grab still sets the effector weight.
		boxer.aim = null;
		Play("0.Grab");
		Assert.Equal(1, boxer.ik.solver.GetEffector(boxer.effector).positionWeight);
		Play("move BoxTarget 23 0 0", "");
		Assert.Equal(0, boxer.ik.solver.GetEffector(boxer.effector).positionWeight);
	}

	[Fact]
	public void KickIK() {
		KickBall kicker = Get<KickBall>("Kicker");
		Play("", "Q");
		Assert.Equal(31, kicker.ik.solver.GetEffector(kicker.effector).position.x);
		Assert.Equal(1.5f, kicker.ik.solver.GetEffector(kicker.effector).positionWeight);
		Assert.Equal(0.75f, kicker.aim.solver.IKPositionWeight);
		kicker.ik.enabled = kicker.aim.enabled = true;
		Play("");
		Assert.False(kicker.ik.enabled);
		Assert.False(kicker.aim.enabled);
	}

	[Fact]
	public void NothingBeyondTwoUnits() {
		FBIKBoxing_new boxer = Get<FBIKBoxing_new>("Boxer");
		KickBall kicker = Get<KickBall>("Kicker");
		// The targets sit at x 23 and 33, two units past the 21 and 31 the effectors reach above.
		// At that distance Grab and Q leave position, weight and the boxer's velocity at zero.
		Play("move BoxTarget 23 0 0", "move KickTarget 33 0 0", "", "0.Grab Q", "0.Grab Q");
		Assert.Equal(0, boxer.ik.solver.GetEffector(boxer.effector).position.x);
		Assert.Equal(0, boxer.rb.velocity.magnitude);
		Assert.Equal(0, kicker.ik.solver.GetEffector(kicker.effector).positionWeight);
	}
}
