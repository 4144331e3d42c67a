// The host's part: the scene "jail" as the editor would hold it, each script of the jobs on its own
// object, named so that input lines can reach it.
using NodeCanvas.Framework;
using RootMotion.Demos;
using RootMotion.Dynamics;
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class JailScene {
	/// <summary>
	/// Layer index of the Wall object; FakeBall gets it as the mask 1 &lt;&lt; 8 = 256.
	/// </summary>
	public const int WallLayer = 8;

	/// <summary>
	/// Each GameObject registers itself with the engine as it is made, so the order of Make calls
	/// is the order in which scripts are awoken and updated. An object made inactive has its
	/// scripts skipped until it is activated.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, bool active = true) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// The physics here reports enter and exit only for a pair in which at least one sphere is a
	/// trigger, so two solid spheres never touch.
	/// </summary>
	static SphereCollider Sphere(GameObject o, float radius, bool isTrigger = false) {
		SphereCollider c = o.AddComponent<SphereCollider>();
		c.radius = radius;
		c.isTrigger = isTrigger;
		return c;
	}

	static PuppetMaster Puppet(string name, bool killing) {
		GameObject o = Make(name);
		o.AddComponent<BehaviourPuppet>();
		if (killing) o.AddComponent<Killing>();
		return o.AddComponent<PuppetMaster>();
	}

	/// <summary>
	/// Rises linearly from 0 at time 0 to 1 at the given time and holds 1 after that; Ramp(2) gives
	/// 0.5 at time 1.
	/// </summary>
	static AnimationCurve Ramp(float time) { return new AnimationCurve(new Keyframe(0, 0), new Keyframe(time, 1)); }

	/// <summary>
	/// Runs from Host.Start and again whenever "jail" is loaded, after the engine has removed every
	/// object of the old scene. All references between scripts are set here, before the first frame
	/// awakes them.
	/// </summary>
	public static void Build() {
		// The jail: manager, title screen, windows and the prisoners.
		GameObject camera = Make("Camera", 0, 2, -10);
		camera.AddComponent<BlurOptimized>();
		camera.AddComponent<ColorCorrectionCurves>();
		camera.AddComponent<VignetteAndChromaticAberration>();
		ShakyCamera shaky = camera.AddComponent<ShakyCamera>();
		shaky.time = 1;
		shaky.intensity = 0.5f;
		GameObject jailgame = Make("Jailgame");
		jailgame.AddComponent<Jailgame>();
		// Prisoner1 is the puppet given to both the manager and the aimer.
		PuppetMaster prisoner = Puppet("Prisoner1", true);
		Puppet("Prisoner2", true);
		ManagerScript manager = Make("Manager").AddComponent<ManagerScript>();
		// These windows start inactive, so their scripts do not run and GameObject.Find cannot see
		// them until something activates them.
		manager.GamepadWindow = Make("GamepadWindow", active: false);
		manager.Logo = Make("Logo");
		manager.MainUi = Make("MainUi");
		manager.Camera = camera;
		manager.Help = Make("Help", active: false);
		manager.TutorialWindow = Make("TutorialWindow", active: false);
		manager.BullettimeSlider = Make("BullettimeSlider").AddComponent<Slider>();
		manager.puppetMaster = prisoner;
		manager.Behaviorpuppet = prisoner.GetComponent<BehaviourPuppet>();
		manager.Jailgame = jailgame;

		// The menu for four gamepads.
		PressStart title = Make("Title").AddComponent<PressStart>();
		title.Logo = Make("MenuLogo");
		title.Camera = Make("MenuCamera");
		title.Camera.AddComponent<BlurOptimized>();
		title.GamepadWindow = Make("MenuGamepadWindow", active: false);
		title.MainUi = Make("Menu");
		title.MainUi.AddComponent<Animator>();
		title.StartupWindow = Make("StartupWindow", active: false);
		title.PlayerOneToggle = Make("PlayerOneToggle").AddComponent<Toggle>();
		title.PlayerTwoToggle = Make("PlayerTwoToggle").AddComponent<Toggle>();
		title.PlayerThreeToggle = Make("PlayerThreeToggle").AddComponent<Toggle>();
		title.PlayerFourToggle = Make("PlayerFourToggle").AddComponent<Toggle>();
		title.PlayerCam = Make("PlayerCam").AddComponent<Toggle>();
		title.MultiCam = Make("MultiCam").AddComponent<Toggle>();

		// The ball, a player with its DribbleCollider, other feet and a wall that stops power shots.
		GameObject ball = Make("Ball", 0, 0.5f, 5);
		Sphere(ball, 0.5f);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<Blackboard>();
		FakeBall fakeBall = ball.AddComponent<FakeBall>();
		fakeBall.bb = ball.GetComponent<Blackboard>();
		// Feet and Player1 stand five units from the ball, on either side of it.
		fakeBall.feet = Make("Feet", -5, 0, 5).transform;
		fakeBall.powerShotStoppingLayers = 1 << WallLayer;
		fakeBall.powerShotColliderRadius = 1;
		GameObject player = Make("Player1", 5, 0, 5);
		player.tag = "Player";
		// Input lines reach player 1's Rewired actions as names prefixed "1.", such as "1.Jump".
		player.AddComponent<UserControlThirdPerson>().playerId = 1;
		Sphere(player, 0.5f);
		// Parenting does not offset a child here, so the trigger is placed at the player's own
		// spot. The ball at x 0 is 5 away, beyond the 1 unit at which the two 0.5 spheres meet.
		GameObject dribble = Make("DribbleCollider", 5, 0.5f, 5);
		dribble.transform.parent = player.transform;
		Sphere(dribble, 0.5f, true);
		// The wall trigger, radius 1, is 10 units from the ball; "move Ball 0 0.5 -4" brings them
		// within the 1.5 at which they touch.
		GameObject wall = Make("Wall", 0, 0.5f, -5);
		wall.layer = WallLayer;
		Sphere(wall, 1, true);
		TransformPosition recenter = Make("Recenterer").AddComponent<TransformPosition>();
		recenter.Center = Make("Center", 0, 0.5f, 0).transform;
		recenter.Object = ball.transform;

		// Aiming, punching, grabbing and kicking.
		GetTarget aimer = Make("Aimer", 10, 0, 0).AddComponent<GetTarget>();
		aimer.aimIK = aimer.gameObject.AddComponent<AimIK>();
		aimer.aimIK.enabled = false;
		aimer.character = aimer.transform;
		// The targets lie 4, 2 and 2 units from the aimer, the last two on opposite sides of it.
		aimer.targets = new[] { Make("Target1", 10, 0, 4).transform, Make("Target2", 10, 0, 2).transform, Make("Target3", 10, 0, -2).transform };
		aimer.puppetMaster = prisoner;
		// The crate sits 2 units from the punch trigger, more than the 1.5 sum of their radii, so
		// they meet only after one of them is moved.
		GameObject puncher = Make("Puncher", -30, 0, 0);
		Sphere(puncher, 1, true);
		puncher.AddComponent<Punch>();
		GameObject crate = Make("Crate", -28, 0.5f, 0);
		Sphere(crate, 0.5f);
		crate.AddComponent<Rigidbody>();

		FBIKBoxing_new boxer = Make("Boxer", 20, 0, 0).AddComponent<FBIKBoxing_new>();
		boxer.target = Make("BoxTarget", 21, 0, 0).transform;
		boxer.rb = boxer.target.gameObject.AddComponent<Rigidbody>();
		boxer.dude = boxer.transform;
		boxer.pin = Make("BoxPin", 21, 1, 0).transform;
		boxer.ik = boxer.gameObject.AddComponent<FullBodyBipedIK>();
		boxer.aim = boxer.gameObject.AddComponent<AimIK>();
		boxer.aim.solver.transform = boxer.transform;
		boxer.weight = 1;
		boxer.effector = FullBodyBipedEffector.RightHand;
		boxer.aimWeight = Ramp(1);
		boxer.animator = boxer.gameObject.AddComponent<Animator>();
		boxer.forward = 500;
		boxer.puppetMaster = Puppet("BoxerPuppet", false);
		boxer.Behaviorpuppet = boxer.puppetMaster.GetComponent<BehaviourPuppet>();

		KickBall kicker = Make("Kicker", 30, 0, 0).AddComponent<KickBall>();
		kicker.target = Make("KickTarget", 31, 0, 0).transform;
		kicker.dude = kicker.transform;
		kicker.pin = Make("KickPin", 31, 1, 0).transform;
		kicker.ik = kicker.gameObject.AddComponent<FullBodyBipedIK>();
		kicker.aim = kicker.gameObject.AddComponent<AimIK>();
		kicker.aim.solver.transform = kicker.transform;
		kicker.weight = 1;
		kicker.effector = FullBodyBipedEffector.RightFoot;
		kicker.aimWeight = Ramp(2);
		kicker.animator = kicker.gameObject.AddComponent<Animator>();
		kicker.puppetMaster = Puppet("KickerPuppet", false);

		// The sandbox: spawner, movers, line and the slot selection.
		SpawnManager spawner = Make("Spawner").AddComponent<SpawnManager>();
		// Each spawnable piece is made at y -100, apart from the rest of the scene, and its slot
		// object is made at the origin.
		spawner.Bouncer = Make("Bouncer", 0, -100, 0);
		spawner.BouncherSlot = Make("BouncerSlot");
		spawner.BouncerUP = Make("BouncerUP", 0, -100, 0);
		spawner.BouncherUPSlot = Make("BouncerUPSlot");
		spawner.Ramp = Make("Ramp", 0, -100, 0);
		spawner.RampSlot = Make("RampSlot");
		// The four movers stand 5 units apart along z 40, each with one script, so "show" can read
		// each one alone.
		Make("Building", 0, 0, 40).AddComponent<RotateBuilding>();
		Make("Spinner", 5, 0, 40).AddComponent<Spin>();
		Make("Lift", 10, 0, 40).AddComponent<UpDown>();
		Make("Swing", 15, 0, 40).AddComponent<RotateDegrees>().endRotation = new Vector3(0, 90, 0);
		LineRender line = Make("Line", 40, 0, 0).AddComponent<LineRender>();
		line.gameObject.AddComponent<LineRenderer>();
		line.cubeBottom = Make("CubeBottom", 40, 0, 0).transform;
		line.cubeTop = Make("CubeTop", 40, 2, 0).transform;
		SlotSelect slots = Make("Slots").AddComponent<SlotSelect>();
		slots.navigator1 = Make("Navigator").AddComponent<RectTransform>();
		slots.displayAt = Make("Display", 0, 1, 50).transform;
		// Both arrays get three entries in one loop: inactive Item0 to Item2, and Slot0 to Slot2
		// at x 50, 150 and 250.
		slots.SpawnObjects = new GameObject[3];
		slots.slots = new RectTransform[3];
		for (int i = 0; i < 3; i++) {
			slots.SpawnObjects[i] = Make("Item" + i, active: false);
			slots.slots[i] = Make("Slot" + i, 50 + i * 100, 0, 0).AddComponent<RectTransform>();
		}

		// The text fields of the UI panels.
		UidisbaleTextfieldinteraction panel = Make("TextPanel").AddComponent<UidisbaleTextfieldinteraction>();
		// The panel gets the manager's GameObject, not its script, plus four fields that start
		// non-interactable.
		panel.Manager = manager.gameObject;
		panel.RedWith = Field("RedWith");
		panel.RedHeight = Field("RedHeight");
		panel.BluedWith = Field("BluedWith");
		panel.BlueHeight = Field("BlueHeight");
		Make("NameField").AddComponent<DoubleTapInput>();
	}

	/// <summary>
	/// A click or select still focuses such a field, because the InputField here ignores
	/// interactable.
	/// </summary>
	static InputField Field(string name) {
		InputField field = Make(name).AddComponent<InputField>();
		field.interactable = false;
		return field;
	}
}
