/*
 * Changes the EventSystem's selected object, either at once or after a 0.25 s wait run as a
 * coroutine on this component.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.EventSystems;

public class GUIZmenVybrane : MonoBehaviour {

    public void ZmenVybranyObjektOkamzite( GameObject objekt )
    {
        EventSystem.current.SetSelectedGameObject( objekt, null );
    }

    public void ZmenVybranyObjekt( GameObject objekt )
    {
        StartCoroutine( ZmenVybranyObjektPockej( objekt ) );
    }

    IEnumerator ZmenVybranyObjektPockej( GameObject objekt )
    {
        // WaitForSeconds uses scaled time, so while Time.timeScale is 0 the change does not
        // happen.
        yield return new WaitForSeconds( 0.25f );
        EventSystem.current.SetSelectedGameObject( objekt, null );
    }
}
