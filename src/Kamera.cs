/*
 * Follows the car until the game ends: x eases toward a fifth of the car's x, and z is the car's z
 * plus the main camera's starting z.
 */
using UnityEngine;

/// <summary>
/// Manipuluje s kameron
/// </summary>
public class Kamera:MonoBehaviour 
{
private Vector3 vzdalenostOdKamery;
private Transform tr;

private float poziceX, poziceY, poziceZ;

private Core core;

void Awake()
{
	core = GameObject.FindWithTag("Engine").GetComponent<Core>();
}

void Start()
{
	vzdalenostOdKamery = Camera.main.transform.position;
	tr = transform;
}

void Update()
{
	if(core.engine.konecHry == false)
	{
		poziceX = Mathf.SmoothStep(tr.position.x, (core.autoTR.position.x/5), Time.deltaTime*10);
		poziceZ = core.autoTR.position.z + vzdalenostOdKamery.z;
	}
	// Once konecHry is set, the stored values stop changing, so the object stays where it is.
	tr.position = new Vector3(poziceX, tr.position.y, poziceZ);
}
}
