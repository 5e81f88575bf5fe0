using UnityEngine;

/// <summary>
/// Floating score text rises 4 units per second and fades out, destroying itself below 0.05 alpha.
/// </summary>
public class Skore : MonoBehaviour {

	TextMesh text;
	Transform tr;
	float vyska;
	float alfa = 0.5f;

	// Use this for initialization
	void Start () {
	
		text = GetComponent<TextMesh>();
		tr = transform;
		vyska = tr.position.y;
	}
	
	// Update is called once per frame
	void Update () {
	
		vyska += Time.deltaTime*4;
		transform.position = new Vector3(tr.position.x,vyska,tr.position.z);
		alfa = Mathf.Lerp(alfa,0,Time.deltaTime*2);
		text.color = new Vector4(1,1,1,alfa);

		if(alfa < 0.05)
			Destroy(gameObject);
	}
}
