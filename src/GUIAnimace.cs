/*
 * Swings a UI element's local position along one axis with a sine wave centred on its start
 * position, while the other axes keep their current values.
 */
using UnityEngine;

public class GUIAnimace : MonoBehaviour {

    public enum TypAnimace { Horizontalni, Vertikalni }

    public TypAnimace typAnimace;
    private RectTransform rt;
    private Vector3 pozice;

    public float rychlostAnimace = 6.0f;
	public float rozsahAnimace = 1.0f;

	// Use this for initialization
	void Start () {
        rt = GetComponent<RectTransform>();
        pozice = rt.localPosition;
    }
	
	// Update is called once per frame
	void Update () {
		// The offset ranges from -rozsahAnimace to +rozsahAnimace; with the defaults 6 and 1, one
		// full cycle takes 2π/6 ≈ 1.05 seconds.
		float sin = Mathf.Sin ( Time.time * rychlostAnimace ) * rozsahAnimace;
        if ( typAnimace == TypAnimace.Horizontalni )
        {
			rt.localPosition = new Vector3( pozice.x + sin, rt.localPosition.y, rt.localPosition.z );
		}
        else if ( typAnimace == TypAnimace.Vertikalni )
        {
			rt.localPosition = new Vector3( rt.localPosition.x, pozice.y + sin, rt.localPosition.z );
		}
	}
}
