/*
 * Each time the inherited check passes, sets the barrel chance and requests a barrel with x from
 * -5 to 5 and z from zMin to zMax. Unlike the scenery spawners, it does not depend on the
 * environment setting.
 */
using UnityEngine;

public class Sud_LevelObjekt : LevelObjekt 
{
	private GenerovanyObjekt sudObjekt;

	
	public float sanceNaVytvoreni = 0.5f;
	public float zMin = 100f, zMax = 120f;
	

	void Start () 
	{
		InitLevelObjekt();
		
		sudObjekt = new GenerovanyObjekt(core.objektyZasobnik.sud);
	}

	void Update () 
	{
		if (TestujKdyGenerovatObjekt(sudObjekt))
		{
			InicializujPosunObjektu(sudObjekt);
			
			sudObjekt.sanceNaVytvoreni = sanceNaVytvoreni;
			sudObjekt.VytvorObjektMinVzdalenost(-5, 5, zMin, zMax, 2.0f);
		}
	}
}
