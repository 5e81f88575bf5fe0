/*
 * Shows a bobbing image only while the linked ScrollRect is exactly at its bottom (0) or top (1)
 * end, as chosen by nastavBlikani, and hides the image at every other position.
 */
using UnityEngine;

using UnityEngine.UI;

public class GUIScrollRectIndikator : MonoBehaviour {

    public enum NastavBlikani { KdyzJsemDole, KdyzJsemNahore }

    public NastavBlikani nastavBlikani;
    public ScrollRect scrollRect;
    private RectTransform rt;
    private RawImage image;
    private float testovanaHodnotaVertical;
    private float poziceY;
    
	void Start () {
        rt = GetComponent<RectTransform>();
        image = GetComponent<RawImage>();
        poziceY = rt.localPosition.y;

        if ( nastavBlikani == NastavBlikani.KdyzJsemDole )
        {
            testovanaHodnotaVertical = 0;
        }
        else
        {
            testovanaHodnotaVertical = 1;
        }
    }
	
	void Update () {
	    // The equality is exact, so any fractional position hides the image; when it shows, it
	    // bobs ±1 unit around its start Y at 6 rad/s.
	    if( scrollRect.verticalNormalizedPosition == testovanaHodnotaVertical )
        {
            float sin = Mathf.Sin( Time.time * 6.0f );
            rt.localPosition = new Vector3( rt.localPosition.x, poziceY - sin, rt.localPosition.z);
            image.enabled = true;
        }
        else
        {
            image.enabled = false;
        }
	}
}
