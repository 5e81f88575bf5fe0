using UnityEngine;

/// <summary>
/// Bobs and spins the object every frame.
/// </summary>
public class PalivoAnimace : MonoBehaviour {


	Transform tr;

	// Use this for initialization
	void Start () {
	
		tr = transform;
	}
	
	// Update is called once per frame
	void Update () {

		tr.Translate(0,Mathf.Sin(Time.time*5)*Time.deltaTime,0);
		tr.Rotate(0,200*Time.deltaTime,0);
	}
}
