/*
 * Scrolls a vertical ScrollRect under keyboard control so that the selected child stays in view.
 * Awake collects each child Selectable in hierarchy order, and Start gives each one a normalized
 * scroll target, spread evenly from 1 at the top to 0 at the bottom. Each frame, the view eases
 * toward the target of whichever child the EventSystem has selected.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GUIKlavesoveOvladaniScrollRect : MonoBehaviour {

    public bool nescrolujNaDesktopu;
    private ScrollRect scrollRect;
    private List<GameObject> testovaneGameObjecty = new List<GameObject>();
    private List<float> prislusneHodnoty = new List<float>();

	void Awake () {
        scrollRect = GetComponent<ScrollRect>();

        Selectable[] testovaneSelectables = GetComponentsInChildren<Selectable>();
        foreach( Selectable testovanySelectable in testovaneSelectables )
        {
            testovaneGameObjecty.Add( testovanySelectable.gameObject );
        }
        // If the flag is set in the inspector, it stays true only on desktop, editor and
        // web-player platforms, so scrolling still runs elsewhere; an unset flag is left
        // unchanged.
        if( nescrolujNaDesktopu )
        {
            if ( Application.platform == RuntimePlatform.OSXEditor ||
                Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsPlayer ||
                Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsWebPlayer ||
                Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.LinuxPlayer )
            {
                nescrolujNaDesktopu = true;
            }
            else
            {
                nescrolujNaDesktopu = false;
            }
        }
    }

    void Start()
    {
        PrerozdelHodnoty();
    }
	
	void Update () {
        if ( !nescrolujNaDesktopu && KonfigurujJoysticky.klavesoveOvladani )
        {
            TestProScroll();
        }
    }

    private void PrerozdelHodnoty()
    {
        int pocetObjektu = testovaneGameObjecty.Count;
        // With 5 children, rozdil is 0.25 and the targets are 1, 0.75, 0.5, 0.25 and 0. With one
        // child the float division gives infinity, but only the first branch runs, adding 1.
        float rozdil = 1 /( float )( pocetObjektu - 1 );
        float hodnota = 1.0f;

        for ( int i = 0; i < pocetObjektu; i++ )
        {
            if ( i == 0 )
            {
                prislusneHodnoty.Add( 1 );
            }
            else if ( i == pocetObjektu - 1 )
            {
                prislusneHodnoty.Add( 0 );
                break;
            }
            else
            {
                hodnota -= rozdil;
                prislusneHodnoty.Add( hodnota );
            }
        }
    }

    private void TestProScroll()
    {
        int i = 0;
        foreach ( GameObject testovanyGameObject in testovaneGameObjecty )
        {
            if( EventSystem.current.currentSelectedGameObject == testovanyGameObject )
            {
                // At 2 normalized units per second, crossing the whole range takes at least half a
                // second.
                scrollRect.verticalNormalizedPosition = Mathf.MoveTowards( scrollRect.verticalNormalizedPosition,
                    prislusneHodnoty[ i ], Time.deltaTime * 2.0f );
            }
            i++;
        }
    }
}
