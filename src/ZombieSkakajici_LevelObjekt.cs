/*
 * Drops a zombie onto the player's car from time to time during a configured play-time window. A
 * timer counts up every frame. When it passes a random interval between jakCastoSkaceMin and
 * jakCastoSkaceMax while the game is running and the jet is off, the timer resets. The script then
 * spawns an attacking zombie at the car's position with a yaw of +90 or -90 and parents it under
 * ovladani.zombikNaAute.
 */
using UnityEngine;

public class ZombieSkakajici_LevelObjekt : MonoBehaviour
{
	public float casHraniMin;
	public float casHraniMax;
	private float pocitadloSkakajicichZombiku;
	public float jakCastoSkaceMin = 5, jakCastoSkaceMax = 10;
	private float jakCastoSkace;

	
	private Core core;


	private GenerovanyObjekt zombieSkakajiciObjekt;

	
	void Start ()
	{
		core = GameObject.FindWithTag("Engine").GetComponent<Core>();	

		zombieSkakajiciObjekt = new GenerovanyObjekt(core.objektyZasobnik.zombie);
		jakCastoSkace = UnityEngine.Random.Range(jakCastoSkaceMin, jakCastoSkaceMax);
	}


	void Update ()
	{
		// The timer also runs outside the window, so a zombie can drop as soon as the window
		// opens.
		pocitadloSkakajicichZombiku += Time.deltaTime;
		
		// Window rules: both bounds at 0 mean always; a max of 0 alone means any time after
		// casHraniMin; otherwise the time must lie strictly between the bounds. For example, 30
		// and 60 exclude exactly 30.
		if (
				(core.engine.casHrani > casHraniMin && core.engine.casHrani < casHraniMax)
				||
				(casHraniMin == 0 && casHraniMax == 0)
				||
				(core.engine.casHrani > casHraniMin && casHraniMax == 0)
			)
		{

			if (pocitadloSkakajicichZombiku > jakCastoSkace && !core.engine.konecHry && !core.ovladani.jet)
			{
				pocitadloSkakajicichZombiku = 0;
				jakCastoSkace = UnityEngine.Random.Range(jakCastoSkaceMin, jakCastoSkaceMax);
				zombieSkakajiciObjekt.VelikostObjektu(0.9f, 0.95f);
				
				if (UnityEngine.Random.value > 0.5f) zombieSkakajiciObjekt.RotaceObjektu(0, 90, 0);
				else zombieSkakajiciObjekt.RotaceObjektu(0, -90, 0);
				
				zombieSkakajiciObjekt.poziceY = core.autoTR.position.y;
				zombieSkakajiciObjekt.poziceZ = core.autoTR.position.z + UnityEngine.Random.Range(-0.2f, 0.2f);
				GameObject zombik = zombieSkakajiciObjekt.VytvorObjekt(core.autoTR.position.x, 0);
				Zombie zombie = zombik.GetComponent<Zombie>();
				zombie.zombieUtoci = true;
				
				zombik.transform.parent = core.ovladani.zombikNaAute;
			}
		}
	}
}
