/*
 * Spins the object around each enabled local axis at rychlostOtaceni degrees per second;
 * Time.deltaTime keeps speed independent of frame rate.
 */
using UnityEngine;

public class AnimaceTransform : MonoBehaviour {
	Transform tr;
	public bool rotX;
	public bool rotY;
	public bool rotZ;
	public float rychlostOtaceni = 200;

	void Awake() {
		tr = transform;
	}

	void Update() {
		if (rotX)
			tr.Rotate (rychlostOtaceni * Time.deltaTime, 0, 0);
		if (rotY)
			tr.Rotate (0, rychlostOtaceni * Time.deltaTime, 0);
		if (rotZ)
			tr.Rotate (0, 0, rychlostOtaceni * Time.deltaTime);
	}
}
