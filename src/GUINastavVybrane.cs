/*
 * Makes this object the EventSystem's selected object each time it is enabled.
 */
using UnityEngine;

using UnityEngine.EventSystems;

public class GUINastavVybrane : MonoBehaviour {

    void OnEnable()
    {
        EventSystem.current.SetSelectedGameObject( this.gameObject, null );
    }
}
