/*
 * Runs the start screen and player join menu from Rewired input for four players. Start resolves
 * each player id to a Rewired Player once, and Update polls them every frame. While isStartScreen
 * is set, player one's Jump release calls ExitStartScreen, which hides the logo, turns off the
 * camera blur, plays the menu close animation and shows the startup window, which a coroutine
 * hides 5.5 seconds later. After that, each player's Start ticks their toggle, and player one's
 * Select flips the gamepad window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Rewired;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class PressStart : MonoBehaviour
{
    public int playerOneId = 0; // The Rewired id of this player
    public int playerTwoId = 1; // The Rewired id of this player

    public int playerThreeId = 2; // The Rewired id of this player

    public int playerFourId = 3; // The Rewired id of this player

    public Player playerOne; // The Rewired Player

    public Player playerTwo; // The Rewired Player

    public Player playerThree; // The Rewired Player

    public Player playerFour; // The Rewired Player

    public bool isStartScreen = true;

    public Toggle PlayerOneToggle;

    public Toggle PlayerTwoToggle;

    public Toggle PlayerThreeToggle;

    public Toggle PlayerFourToggle;

    public GameObject Logo;

    public GameObject MainUi;

    public GameObject Camera;

    public Toggle PlayerCam;

    public Toggle MultiCam;

    public bool ToggleGamepad;

    public GameObject GamepadWindow;

    public GameObject StartupWindow;


    // Use this for initialization
    void Start()
    {
        // The ids are read only here, so changing an id field after Start does not change which
        // Player is polled.
        playerOne = ReInput.players.GetPlayer(playerOneId);
        playerTwo = ReInput.players.GetPlayer(playerTwoId);
        playerThree = ReInput.players.GetPlayer(playerThreeId);
        playerFour = ReInput.players.GetPlayer(playerFourId);
    }

    public void ExitStartScreen()
    {
        isStartScreen = false;
        Logo.SetActive(false);
        Camera.gameObject.GetComponent<BlurOptimized>().enabled = false;
        MainUi.gameObject.GetComponent<Animator>().Play("menu_close");
        StartupWindow.SetActive(true);
        StartCoroutine(DisableStartupWindow());
    }

    /// <summary>
    /// Unlike ExitStartScreen, this leaves the logo, blur and menu animation untouched and only
    /// ends the start-screen state and shows the timed startup window.
    /// </summary>
    public void ExitStartScreenFromLogo()
    {
        isStartScreen = false;
        StartupWindow.SetActive(true);
        StartCoroutine(DisableStartupWindow());
    }

    /// <summary>
    /// Each exit call starts its own coroutine, so calling twice hides the window 5.5 s after each
    /// call.
    /// </summary>
    IEnumerator DisableStartupWindow()
    {
        yield return new WaitForSeconds(5.5f);
        StartupWindow.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The window is forced to match ToggleGamepad every frame, so activating it elsewhere is
        // undone on the next frame.
        if (ToggleGamepad)
        {
            GamepadWindow.SetActive(true);
        }
        else
        {
            GamepadWindow.SetActive(false);
        }

        // ExitStartScreen clears isStartScreen before the checks below run, so a Start release in
        // this same frame already counts as a join.
        if (playerOne.GetButtonUp("Jump") && isStartScreen)
        {
            Debug.Log("Player 1 Pressed A on startscreen");
            ExitStartScreen();
        }

        if (playerOne.GetButtonUp("Start") && !isStartScreen)
        {
            Debug.Log("Player 1 Pressed Start");
            PlayerOneToggle.isOn = true;
            PlayerCam.isOn = true;
        }

        if (playerOne.GetButtonUp("Select") && !isStartScreen)
        {
            ToggleGamepad = !ToggleGamepad;
        }


        // Players two to four join on press (GetButtonDown), while player one joins on release;
        // player one sets PlayerCam and player two sets MultiCam.
        if (playerTwo.GetButtonDown("Start") && !isStartScreen)
        {
            Debug.Log("Player 2 Pressed Start");
            PlayerTwoToggle.isOn = true;
            MultiCam.isOn = true;
        }

        if (playerThree.GetButtonDown("Start") && !isStartScreen)
        {
            PlayerThreeToggle.isOn = true;
        }

        if (playerFour.GetButtonDown("Start") && !isStartScreen)
        {
            PlayerFourToggle.isOn = true;
        }
    }
}
