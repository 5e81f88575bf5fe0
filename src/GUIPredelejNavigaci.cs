/*
 * Replaces the up, down, left and right navigation targets of this object's Selectable with the
 * four configured Selectables, but only when a chosen condition holds. The condition is keyboard
 * control being active, a stored integer preference equal to 1, or a watched GUISchovejKdyz having
 * run and hidden its object. The checks are independent, so several may apply the same targets.
 * The method runs from Start unless nastavVeStartu is cleared, and it is public so it can be
 * called later.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class GUIPredelejNavigaci : MonoBehaviour {

    public bool nastavVeStartu = true;
    public bool kdyzMamKlavesoveOvladani;
    public bool encryptedPlayerPrefs;
    public bool kdyzJeJedna;
    public string kdyzJeJednaPromenna;
    public bool kdyzJeSchovany;
    public GUISchovejKdyz guiSchovejKdyz;
    public Selectable onUp;
    public Selectable onDown;
    public Selectable onLeft;
    public Selectable onRight;

	// Use this for initialization
	void Start () {
        if( nastavVeStartu ) {
            ProvedPredelaniNavigace();
        }
    }

    public void ProvedPredelaniNavigace()
    {
        if ( kdyzMamKlavesoveOvladani && KonfigurujJoysticky.klavesoveOvladani )
        {
            PredelejNavigaci();
        }
        if ( kdyzJeJedna && !encryptedPlayerPrefs )
        {
            // For plain PlayerPrefs a missing key reads as 0, so an unset preference leaves the
            // navigation unchanged.
            if ( PlayerPrefs.GetInt( kdyzJeJednaPromenna ) == 1 )
            {
                PredelejNavigaci();
            }
        }
        if ( kdyzJeJedna && encryptedPlayerPrefs )
        {
            if ( EncryptedPlayerPrefs.GetInt( kdyzJeJednaPromenna ) == 1 )
            {
                PredelejNavigaci();
            }
        }
        if ( kdyzJeSchovany )
        {
            StartCoroutine( KdyzJeSchovany() );
        }
    }

    IEnumerator KdyzJeSchovany()
    {
        // Polls every 0.1 s until the watched GUISchovejKdyz raises provedeneno, which only its
        // Start does; until then this coroutine keeps waiting.
        while ( !guiSchovejKdyz.provedeneno )
        {
            yield return new WaitForSeconds( 0.1f );
        }

        if ( !guiSchovejKdyz.gameObject.activeSelf )
        {
            PredelejNavigaci();
        }
    }

    private void PredelejNavigaci()
    {
        Selectable selectable = GetComponent<Selectable>();
        // Navigation is a struct, so the copy is edited and then assigned back; an edit that is
        // not assigned back would not reach the Selectable.
        Navigation navigation = selectable.navigation;

        navigation.selectOnUp = onUp;
        navigation.selectOnDown = onDown;
        navigation.selectOnLeft = onLeft;
        navigation.selectOnRight = onRight;

        selectable.navigation = navigation;
    }
}
