/*
 * Shows the last start screen suited to the input in use, then starts the game after a short
 * delay. PosledniObrazovka activates one panel and selects its start button in the EventSystem, so
 * a gamepad or keyboard can press it. SpustHruMetoda runs a coroutine that loads the Level scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;

public class SpustHru : MonoBehaviour {
    public GameObject panelGamepad;
    public GameObject buttonStartGamepad;
    public GameObject panelDesktop;
    public GameObject buttonStartDesktop;
    public GameObject panelTouch;
    public GameObject buttonStartTouch;

    public void PosledniObrazovka()
    {
        // The gamepad flags are checked first, so a controller on a desktop still gets the gamepad
        // panel.
        if(KonfigurujJoysticky.shield || KonfigurujJoysticky.gamepad)
        {
            panelGamepad.SetActive(true);
            EventSystem.current.SetSelectedGameObject(buttonStartGamepad, null);
        }
        else
        if (Application.platform == RuntimePlatform.WindowsEditor ||
            Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.WindowsWebPlayer ||
            Application.platform == RuntimePlatform.OSXWebPlayer ||
            Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.OSXPlayer ||
            Application.platform == RuntimePlatform.LinuxPlayer
            )
        {
            EventSystem.current.SetSelectedGameObject(buttonStartDesktop, null);
            panelDesktop.SetActive(true);
        }
        else
        {
            panelTouch.SetActive(true);
            EventSystem.current.SetSelectedGameObject(buttonStartTouch, null);
        }
    }

    public void SpustHruMetoda()
    {
        StartCoroutine(SpustHruCekej());
    }

    IEnumerator SpustHruCekej()
    {
        // Loading is delayed by half a second of game time.
        yield return new WaitForSeconds(0.5f);

        Application.LoadLevel("Level");
    }


}
