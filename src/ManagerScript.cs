/*
 * Runs scene-wide state: the start screen, the help pause, the gamepad window, quality cycling,
 * bullet time, and the Killemall flag that Killing components poll. Update rewrites Time.timeScale
 * every frame, so a scale set elsewhere lasts only until the next Update. Bullet time is a meter:
 * timer fills with game time while it is active and shows on the slider as timer/5. Passing 5
 * forces a cooldown that drains the meter at a quarter of the rate until it reaches 0.
 */
using UnityEngine;
using System.Collections;
using RootMotion.Dynamics;
using Rewired;
using NodeCanvas.Framework;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;

public class ManagerScript : MonoBehaviour {
	public bool Killemall;
	public bool ToggleEsc;
	public bool Bullettime;
	public bool BullettimeIsCoolDown;
	public bool isStartScreen = true;
	public float BullettimeCoolDown = 0.2f;
	public float timer = 0;
	public bool ToggleGamepad = false;

	public GameObject GamepadWindow;
	public GameObject Logo;
	public GameObject MainUi;
	public GameObject Camera;
	public GameObject Help;
	public GameObject TutorialWindow;
	
	public int playerOneId = 0;
	public int playerTwoId = 1;
	public Player playerOne;
	public Player playerTwo;

	/// <summary>
	/// Cached once in Start so keyboard quality cycling can wrap around.
	/// </summary>
	int qualityLevelCount;

	public Slider BullettimeSlider;
	public PuppetMaster puppetMaster;
	public BehaviourPuppet Behaviorpuppet;
	public GameObject Jailgame;

	public bool end;
	// Use this for initialization
	void Start () {
		qualityLevelCount = QualitySettings.names.Length;
		playerOne = ReInput.players.GetPlayer(playerOneId);
		playerTwo = ReInput.players.GetPlayer(playerTwoId);
		Camera.gameObject.GetComponent<BlurOptimized>().enabled = true;
		Logo.SetActive (true);
		MainUi.SetActive (false);
		Bullettime = false; 
	}
	public void ExitStartScreen(){
		isStartScreen = false;
		Logo.SetActive (false);
		MainUi.SetActive (true);
		Camera.gameObject.GetComponent<BlurOptimized> ().enabled = false;
		TutorialWindow.SetActive (true);
		// The tutorial hides itself 5.5 s of scaled time later, so it stays up while time is
		// stopped.
		StartCoroutine (DisableStartupWindow());
		Jailgame.GetComponent<Jailgame> ().gameruns = true;
	}

	IEnumerator DisableStartupWindow(){
		yield return new WaitForSeconds (5.5f);
		TutorialWindow.SetActive (false);
	}

	/// <summary>
	/// Raises Killemall for 3 s. Each call starts its own coroutine, so with overlapping calls the
	/// flag clears 3 s after the earliest one.
	/// </summary>
	public void Kill(){
		Killemall = true;
		StartCoroutine(Resurect());
	}

	public IEnumerator Resurect(){
		yield return new WaitForSeconds(3);
		Killemall = false;
	}

	void Update(){
		// The slider reads 0 to 1 across the 5-unit meter.
		BullettimeSlider.value = timer / 5;
		// Order matters: this block sets the time scale each frame (stopped while the gamepad window
		// shows), then Esc stops it and bullet time slows it; the last assignment is the one in effect.
		if (ToggleGamepad) {
			GamepadWindow.SetActive (true);
			Time.timeScale = 0;
		} else {
			GamepadWindow.SetActive (false);
			Time.timeScale = 1;
		}

		if(playerOne.GetButtonUp ("Jump") && isStartScreen){
			Debug.Log("Player 1 Pressed A on startscreen");
			ExitStartScreen();
		}
		// Jump reloads the scene only once end is set.
		if(playerOne.GetButtonUp ("Jump") && end){
			Restart();}
		if (playerOne.GetButtonUp ("Start") && !isStartScreen) {
			Debug.Log ("Player 1 Pressed Start");
		}
		if (playerOne.GetButtonUp ("Select") && !isStartScreen) {
			ToggleGamepad = !ToggleGamepad;	
		}
		if (Input.GetKeyDown(KeyCode.Alpha7))
		{
			int currLevel = QualitySettings.GetQualityLevel();
			// Wraps around: with 6 levels, level 5 goes to (5+1)%6 = 0.
			QualitySettings.SetQualityLevel((currLevel + 1) % qualityLevelCount, true);
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			ToggleEsc = !ToggleEsc;
		}
		if (ToggleEsc) {
			Time.timeScale = 0;
			Help.SetActive (true);
		} else {
			Help.SetActive(false);
		}
		// Presses during cooldown are ignored.
		if (playerOne.GetButtonDown ("Bullettime") && !BullettimeIsCoolDown){
				Bullettime = true;
		}
		// Example: at full scale the meter needs just over 5 s to pass 5. Cooldown then drains it
		// at a quarter of that rate, about 20 s, before bullet time can start again.
		if (timer > 5) {
			Bullettime = false;
			BullettimeIsCoolDown = true;
		}
		if(timer <= 0){
			BullettimeIsCoolDown = false;
		}

			if (Bullettime && !BullettimeIsCoolDown) {
				timer += Time.deltaTime;
				Camera.gameObject.GetComponent<ColorCorrectionCurves>().enabled = true;
				Camera.gameObject.GetComponent<VignetteAndChromaticAberration>().enabled = true;
				Time.timeScale = 0.5f;
				// Bullet time also makes the puppet kinematic, and the !Bullettime branch below
				// returns it to active.
				puppetMaster.mode = PuppetMaster.Mode.Kinematic;
			} 
				if (BullettimeIsCoolDown && timer > 0) {
			timer -= Time.deltaTime/4;
			}
			if (!Bullettime){
				Camera.gameObject.GetComponent<ColorCorrectionCurves>().enabled = false;
				Camera.gameObject.GetComponent<VignetteAndChromaticAberration>().enabled = false;
			puppetMaster.mode = PuppetMaster.Mode.Active;
			}
	}

	/// <summary>
	/// Adds one frame's deltaTime, waits BullettimeCoolDown seconds of scaled time, then turns on
	/// the camera effects and half speed.
	/// </summary>
	IEnumerator Bullettimer(){

		timer += Time.deltaTime;
		yield return new WaitForSeconds (BullettimeCoolDown);
		Camera.gameObject.GetComponent<ColorCorrectionCurves>().enabled = true;
		Camera.gameObject.GetComponent<VignetteAndChromaticAberration>().enabled = true;
		Time.timeScale = 0.5f;
	}
	
	public void EscOn(){
		ToggleEsc = true;
	}
	public void EscOff(){
		ToggleEsc = false;
	}

	public void Restart (){
		// Loaded by name, so "jail" must be in the build's scene list.
		SceneManager.LoadScene ("jail");
	}

	public void Quit(){
		Application.Quit ();
	}

	public void IncreaseLevel(){
		QualitySettings.IncreaseLevel (true);
	}
	public void DecreaseLevel(){
		QualitySettings.DecreaseLevel (true);
	}
	public void SlowMo(){
		Time.timeScale = 0.5f;
	}
	public void NormalSoeed(){
		Time.timeScale = 1;
	}
}
