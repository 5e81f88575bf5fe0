/*
 * Works like the barrel spawner but uses z 40..60, a 0.7 chance and 4.0 as the last argument. Each
 * barrier also gets a random yaw between yRotMin and yRotMax.
 */
using System;
using UnityEngine;

public class Zabrany_LevelObjekt : LevelObjekt
{
	private GenerovanyObjekt zabranyObjekt;

	
	public float sanceNaVytvoreni = 0.7f;
	public float zMin = 40f, zMax = 60f;
	public float yRotMin = -10, yRotMax = 10;

	
	void Start ()
	{
		InitLevelObjekt();

		zabranyObjekt = new GenerovanyObjekt(core.objektyZasobnik.zabrany);
	}


	void Update ()
	{
		if (TestujKdyGenerovatObjekt(zabranyObjekt))
		{
			InicializujPosunObjektu(zabranyObjekt);

			zabranyObjekt.sanceNaVytvoreni = sanceNaVytvoreni;
			zabranyObjekt.RotaceObjektu(0, UnityEngine.Random.Range(yRotMin, yRotMax), 0);
			zabranyObjekt.VytvorObjektMinVzdalenost(-5, 5, zMin, zMax, 4.0f);
		}
	}
}
