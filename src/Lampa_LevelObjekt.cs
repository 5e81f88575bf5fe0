/*
 * Spawns a street lamp on each side of the road when environment generation is on, using the lit
 * HQ lamp if the light setting is on. Each side has a 5% chance of an extra 86-degree roll about
 * z.
 */
using UnityEngine;

public class Lampa_LevelObjekt : LevelObjekt 
{
	private GenerovanyObjekt lampaObjekt;


	public float sanceNaVytvoreni = 0.9f;

	
	void Start () 
	{
		InitLevelObjekt();
		
		if (core.engine.nastaveniSvetla) 	lampaObjekt = new GenerovanyObjekt(core.objektyZasobnik.lampaSeSvetlemHQ);
		else 								lampaObjekt = new GenerovanyObjekt(core.objektyZasobnik.lampaLQ);
	}

	void Update () 
	{
		if (core.engine.nastaveniProstredi && TestujKdyGenerovatObjekt(lampaObjekt))
		{
			InicializujPosunObjektu(lampaObjekt);
			
			lampaObjekt.sanceNaVytvoreni = sanceNaVytvoreni;

			// Integer Random.Range excludes its upper bound, so the x tilt is -2, -1, 0 or 1.
			if (UnityEngine.Random.value > 0.95f) lampaObjekt.RotaceObjektu(UnityEngine.Random.Range(-2, 2), 90, + 86);
			else lampaObjekt.RotaceObjektu(UnityEngine.Random.Range(-2, 2), 90, 0);
			lampaObjekt.VytvorObjekt(-8.5f, 0);
			
			if (UnityEngine.Random.value > 0.95f) lampaObjekt.RotaceObjektu(UnityEngine.Random.Range(-2, 2), 270, - 86);
			else lampaObjekt.RotaceObjektu(UnityEngine.Random.Range(-2, 2), 270, 0);
			lampaObjekt.VytvorObjekt(8.5f, 30);
		}
	}
}
