/*
 * Spawns houses on both sides of the road, picking the HQ or LQ house set once at Start from the
 * engine's environment quality setting. In each Update where environment generation is on and the
 * inherited check on the left object passes, both generators get the same creation chance,
 * rotation mode and scale range of 0.9 to 1.05, and each then makes one creation request. With
 * pravouhlaRotace off, yaw is a random integer from 0 to 359, because integer Random.Range
 * excludes its upper bound.
 */
using System;
using UnityEngine;

public class Domecky_LevelObjekt : LevelObjekt
{	
	private GenerovanyObjekt domeckyLeveObjekt;
	private GenerovanyObjekt domeckyPraveObjekt;
	

	public float sanceNaVytvoreni = 0.6f;
	public float xMin = 17f, xMax = 37f, zMin = 4f, zMax = 8f;
	public bool pravouhlaRotace = true;
	
	
	void Start () 
	{
		InitLevelObjekt();
		
		if (core.engine.nastaveniProstrediHQ)
		{
			domeckyLeveObjekt = new GenerovanyObjekt(core.objektyZasobnik.domeckyHQ);
			domeckyPraveObjekt = new GenerovanyObjekt(core.objektyZasobnik.domeckyHQ);
		}
		else
		{
			domeckyLeveObjekt = new GenerovanyObjekt(core.objektyZasobnik.domeckyLQ);
			domeckyPraveObjekt = new GenerovanyObjekt(core.objektyZasobnik.domeckyLQ);
		}
	}
	
	
	void Update () 
	{
		if (core.engine.nastaveniProstredi && TestujKdyGenerovatObjekt(domeckyLeveObjekt, 2))
		{
			InicializujPosunObjektu(domeckyLeveObjekt, domeckyPraveObjekt);
			
			domeckyLeveObjekt.sanceNaVytvoreni = sanceNaVytvoreni;
			if (pravouhlaRotace) domeckyLeveObjekt.RotaceObjektuPravouhla();
			else domeckyLeveObjekt.RotaceObjektu(0, UnityEngine.Random.Range(0, 360), 0);
			domeckyLeveObjekt.VelikostObjektu(0.9f, 1.05f);
			domeckyLeveObjekt.VytvorObjekt(xMin, xMax, zMin, zMax);
			
			domeckyPraveObjekt.sanceNaVytvoreni = sanceNaVytvoreni;
			if (pravouhlaRotace) domeckyPraveObjekt.RotaceObjektuPravouhla();
			else domeckyPraveObjekt.RotaceObjektu(0, UnityEngine.Random.Range(0, 360), 0);
			domeckyPraveObjekt.VelikostObjektu(0.9f, 1.05f);
			// Negated bounds mirror the left range, so x 17..37 becomes -17..-37.
			domeckyPraveObjekt.VytvorObjekt(-xMin, -xMax, zMin, zMax);
		}
	}
}
