/*
 * Hides this object, or makes its Selectable non-interactive, when any enabled condition matches.
 * The conditions are no internet, running on Android or a web player, a gamepad being present or
 * absent, no Everyplay support, or a stored integer preference being or not being 1. Each
 * condition is checked in turn, so several may fire. If zobrazGameObject holds any objects, none
 * of the hide or disable actions happen. provedeneno is raised after the Start run so that
 * GUIPredelejNavigaci can wait for the result.
 */
using UnityEngine;

using UnityEngine.UI;

public class GUISchovejKdyz : MonoBehaviour {

    /// <summary>
    /// A non-empty array blocks every hide and non-interactive action below; only the web-player
    /// branch uses it, activating the listed objects instead.
    /// </summary>
    public GameObject[] zobrazGameObject;
    public bool neniInternet;
    public bool deaktivujKdyzNeniInternet;
    public bool jeToAndroid;
    public bool jeToWindowsPhone;
    public bool jeToWebGL;
    public bool jeToWebPlayer;
    public bool mamGamepad;
    public bool nemamGamepad;
    public bool kdyzNeniPodporaEveryplay;
    public bool deaktivujKdyzNeniPodporaEveryplay;
    public bool nastavVeStartu = true;
    public bool encryptedPlayerPrefs;
    public bool schovejKdyzNeniJedna;
    public string schovejKdyzNeniJednaPromenna;
    public bool schovejKdyzJeJedna;
    public string schovejKdyzJeJednaPromenna;
    [HideInInspector]
    public bool provedeneno;

	void Start () {
        if( nastavVeStartu ) {
            ProvedSchovejKdyz();
            // This is set after the full check even if the object has just deactivated itself,
            // because SetActive(false) does not stop the running method.
            provedeneno = true;
        }
    }

    public void ProvedSchovejKdyz()
    {
        // The checks run in order and do not depend on each other, so a later one may still act
        // after an earlier one has hidden the object.
        if ( neniInternet && Application.internetReachability == NetworkReachability.NotReachable && zobrazGameObject.Length == 0 )
        {
            gameObject.SetActive( false );
        }

        if ( deaktivujKdyzNeniInternet && Application.internetReachability == NetworkReachability.NotReachable && zobrazGameObject.Length == 0 )
        {
            // This needs a Selectable on the same object.
            GetComponent<Selectable>().interactable = false;
        }

        if ( jeToAndroid && Application.platform == RuntimePlatform.Android )
        {
            if ( zobrazGameObject.Length == 0 )
            {
                gameObject.SetActive( false );
            }
        }

        if ( jeToWindowsPhone )
        {
        }

        if ( jeToWebGL )
        {
        }

        if ( jeToWebPlayer )
        {
            if ( Application.platform == RuntimePlatform.WindowsWebPlayer ||
                Application.platform == RuntimePlatform.OSXWebPlayer )
            {
                if ( zobrazGameObject.Length == 0 )
                {
                    gameObject.SetActive( false );
                }
                else
                {
                    foreach ( GameObject g in zobrazGameObject )
                    {
                        g.SetActive( true );
                    }
                }
            }
        }

        if ( mamGamepad )
        {
            // Either gamepad or shield counts as a gamepad; nemamGamepad below tests the exact
            // negation, so enabling both flags hides the object in every case.
            if ( KonfigurujJoysticky.gamepad || KonfigurujJoysticky.shield )
            {
                if ( zobrazGameObject.Length == 0 )
                {
                    gameObject.SetActive( false );
                }
            }
        }

        if ( nemamGamepad )
        {
            if ( !KonfigurujJoysticky.gamepad && !KonfigurujJoysticky.shield )
            {
                if ( zobrazGameObject.Length == 0 )
                {
                    gameObject.SetActive( false );
                }
            }
        }

        if ( kdyzNeniPodporaEveryplay )
        {
            if ( !Everyplay.IsSupported() )
            {
                if ( zobrazGameObject.Length == 0 )
                {
                    gameObject.SetActive( false );
                }
            }
        }

        if ( deaktivujKdyzNeniPodporaEveryplay )
        {
            if ( !Everyplay.IsSupported() )
            {
                if ( zobrazGameObject.Length == 0 )
                {
                    GetComponent<Selectable>().interactable = false;
                }
            }
        }

        // For plain PlayerPrefs a missing key reads as 0, so an unset preference hides the object
        // under this flag but never under schovejKdyzJeJedna.
        if( schovejKdyzNeniJedna )
        {
            if ( encryptedPlayerPrefs )
            {
                if ( EncryptedPlayerPrefs.GetInt( schovejKdyzNeniJednaPromenna ) != 1 )
                {
                    if ( zobrazGameObject.Length == 0 )
                    {
                        gameObject.SetActive( false );
                    }
                }
            }
            else
            {
                // Není PlayerPref rovna 1

                if ( PlayerPrefs.GetInt( schovejKdyzNeniJednaPromenna ) != 1 )
                {
                    if ( zobrazGameObject.Length == 0 )
                    {
                        gameObject.SetActive( false );
                    }
                }
            }
        }

        if ( schovejKdyzJeJedna )
        {
            if ( encryptedPlayerPrefs )
            {
                if ( EncryptedPlayerPrefs.GetInt( schovejKdyzJeJednaPromenna ) == 1 )
                {
                    if ( zobrazGameObject.Length == 0 )
                    {
                        gameObject.SetActive( false );
                    }
                }
            }
            else
            {
                // Je PlayerPref rovna 1

                if ( PlayerPrefs.GetInt( schovejKdyzJeJednaPromenna ) == 1 )
                {
                    if ( zobrazGameObject.Length == 0 )
                    {
                        gameObject.SetActive( false );
                    }
                }
            }
        }
    }
}
