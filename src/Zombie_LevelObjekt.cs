/*
 * Spawns zombies when the inherited check passes, each with a random scale from 0.9 to 1.1 and any
 * yaw, in x -5..5 and z zMin..zMax. When typZombika is Parici, the spawned zombie is switched to
 * that type; a null result is skipped.
 */
using System;
using UnityEngine;

public class Zombie_LevelObjekt : LevelObjekt
{
	private GenerovanyObjekt zombieObjekt;


	public float zMin = 8, zMax = 12;
	public Zombie.TypZombika typZombika;


	void Start ()
	{
		InitLevelObjekt();
	
		zombieObjekt = new GenerovanyObjekt(core.objektyZasobnik.zombie);
	}
	
	
	void Update ()
	{
		if (TestujKdyGenerovatObjekt(zombieObjekt))
		{
			InicializujPosunObjektu(zombieObjekt);
			
			zombieObjekt.VelikostObjektu(0.9f, 1.1f);
			zombieObjekt.RotaceObjektu(0, UnityEngine.Random.Range(-180f, 180f), 0);
			GameObject zombik = zombieObjekt.VytvorObjektMinVzdalenost(-5, 5, zMin, zMax, 2.0f);
			
			if(zombik != null && typZombika == Zombie.TypZombika.Parici) 
			{
				zombik.GetComponent<Zombie>().typZombika = Zombie.TypZombika.Parici;
			}
		}
	}
}
