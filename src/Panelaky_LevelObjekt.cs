/*
 * Spawns apartment blocks on both sides of the road, choosing the HQ or LQ building set at Start.
 * When environment generation is on and the inherited check on the left object passes, each side
 * gets a random tilt within the three ranges, a scale from 0.6 to 1.3 and a creation request. The
 * right side uses negated x bounds, so it mirrors 17..37 as -17..-37.
 */
using UnityEngine;

public class Panelaky_LevelObjekt : LevelObjekt
{	
	private GenerovanyObjekt panelakLevyObjekt;
	private GenerovanyObjekt panelakPravyObjekt;
	
	public float sanceNaVytvoreni = 0.9f;
	public float xMin = 17f, xMax = 37f, zMin = 6, zMax = 12f;
	public float xRotRange = 10f, yRotRange = 5f, zRotRange = 5f;

	void Start() 
	{
		InitLevelObjekt();
		
		if (core.engine.nastaveniProstrediHQ)
		{
			panelakLevyObjekt = new GenerovanyObjekt(core.objektyZasobnik.budovyHQ);
			panelakPravyObjekt = new GenerovanyObjekt(core.objektyZasobnik.budovyHQ);
		}
		else
		{
			panelakLevyObjekt = new GenerovanyObjekt(core.objektyZasobnik.budovyLQ);
			panelakPravyObjekt = new GenerovanyObjekt(core.objektyZasobnik.budovyLQ);
		}
	}
	
	
	void Update () 
	{
		if (core.engine.nastaveniProstredi && TestujKdyGenerovatObjekt(panelakLevyObjekt, 2))
		{
			InicializujPosunObjektu(panelakLevyObjekt, panelakPravyObjekt);
			
			panelakLevyObjekt.sanceNaVytvoreni = sanceNaVytvoreni;
			// Integer Random.Range(-1, 1) returns -1 or 0, so the yaw lies near -90 or near 0
			// degrees, within yRotRange of either.
			panelakLevyObjekt.RotaceObjektu(UnityEngine.Random.Range(-xRotRange, xRotRange) ,
							UnityEngine.Random.Range(-yRotRange, yRotRange) + UnityEngine.Random.Range(-1, 1) * 90,
							UnityEngine.Random.Range(-zRotRange, zRotRange));
			panelakLevyObjekt.VelikostObjektu(0.6f, 1.3f);
			panelakLevyObjekt.VytvorObjekt(xMin, xMax, zMin, zMax);
			
			panelakPravyObjekt.RotaceObjektu(UnityEngine.Random.Range(-xRotRange, xRotRange) , 
							UnityEngine.Random.Range(-yRotRange, yRotRange) + UnityEngine.Random.Range(-1, 1) * 90,
							UnityEngine.Random.Range(-zRotRange, zRotRange));
			panelakPravyObjekt.VelikostObjektu(0.6f, 1.3f);
			panelakPravyObjekt.VytvorObjekt(-xMin, -xMax, zMin, zMax);
		}
	}
}
