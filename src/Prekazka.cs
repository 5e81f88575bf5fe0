using UnityEngine;

/// <summary>
/// Obstacle that can end the run on contact, be shot for points, or cost the player the plough.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class Prekazka : MonoBehaviour {

	public bool zapocitano;
	public int pocetBodu;
	public bool hracExploduje;
	public bool prekazkaExploduje;

	public AudioClip[] zvukNarazu;
	public MeshFilter meshFilter;
	public MeshRenderer meshRenderer;
	public Mesh rozbityMesh;
	public Texture rozbitaTextura;
	public AudioSource au;
	public Transform tr;
	Core core;

	public GameObject[] puvodniObjekty;
	public Transform[] nahrazeneObjekty;
	public Transform centerOfMass;

	public bool muzeBytSestrelena = true;
	public bool muzeZabitPlayera = true;

	void Awake()
	{
		core = GameObject.FindWithTag("Engine").GetComponent<Core>();

		//  Jestli muzu byt sestrelena, tak se muzu zabit. Jinak ne.
		if(muzeBytSestrelena)
			gameObject.tag = "Prekazka";
	}

	void Start()
	{
		if(centerOfMass != null)
			GetComponent<Rigidbody>().centerOfMass = transform.InverseTransformPoint(centerOfMass.position);
	}

	void OnCollisionEnter(Collision collision) {
	
		PrekazkaNabourana(collision.gameObject.tag);
	}

	void OnTriggerEnter(Collider other)
	{
		PrekazkaNabourana(other.tag);
	}

	/// <summary>
	/// A plough hit on an obstacle worth points destroys only the plough; a zero-point obstacle
	/// ends the game even with the plough mounted. Obstacles with points are latched at once,
	/// zero-point ones once the game has ended.
	/// </summary>
	void PrekazkaNabourana(string tag)
	{
		if(!zapocitano)
		{
			if(tag == "Radlice" || tag == "Player")
			{
				if(muzeZabitPlayera)
				{
					//  Pokud nabourala radlice, tak zabiju a zlikviduju radlici.
					if(tag == "Radlice" && pocetBodu > 0)
					{
						ZlikvidujRadlici();
					}
					else if(tag == "Player" || (tag == "Radlice" && pocetBodu == 0 && core.ovladani.radliceNaAute))
					{
						core.engine.konecHry = true;
						core.autoRB.isKinematic = false;
						core.autoRB.AddExplosionForce(30000,core.ovladani.centerOfMass.position,10);

						if(hracExploduje)
						{	
							core.ovladani.meshFilter.mesh = core.ovladani.meshRozbity;
							
							//  Pripravuji efektivni vyplachy zemakum.
							if(core.engine.nastaveniExtraCastice)
								Instantiate(core.engine.VratNahodnyVybuch(),core.autoTR.position,Quaternion.identity);

							/*  Pokud neco nabourala radlice, tak zrusim nezmeritelne parametry radlice a kontrolu, at mi dal smrt.*/
							if(core.ovladani.radliceRB != null)
								ZlikvidujRadlici();
						}
					}
				}

				//  Zapocitavam pocet bodu, kdybz by se objekt rozbyl jindy nez ma hracem ( nebo i s hracem ).
				if(pocetBodu > 0 || core.engine.konecHry)
					zapocitano = true;


				//  Hraju zvuk.
				if(zvukNarazu.Length > 0)
					au.PlayOneShot(zvukNarazu[Random.Range(0,zvukNarazu.Length)]);

				ZmenNaRozbitou();
			}
		}
	}


	void ZlikvidujRadlici()
	{
		core.ovladani.radliceRB.isKinematic = false;
		core.ovladani.radliceRB.transform.parent = null;
		core.ovladani.radliceNaAute = false;

		//  Ztracim radlici v garazi.
		EncryptedPlayerPrefs.SetInt("radlice",0);
	}

	public void PrekazkaSestrelena()
	{
		if(!zapocitano && !core.engine.konecHry)
		{
			zapocitano = true;
			core.engine.score += pocetBodu;
			core.engine.posledniBody = pocetBodu;

			ZmenNaRozbitou();

		}
		
	}

	void ZmenNaRozbitou()
	{
		if(rozbityMesh != null)
			meshFilter.mesh = rozbityMesh;

		if(rozbitaTextura != null)
			meshRenderer.material.mainTexture = rozbitaTextura;


		//  Vypinam puvodni jiz nepotrebne objekty a misto nich spawnu ty nove.
		int i=0;

		// nahrazeneObjekty is indexed in step with puvodniObjekty, so it needs at least as many
		// entries.
		foreach(GameObject go in puvodniObjekty)
		{
			go.SetActive(false);
			Instantiate(nahrazeneObjekty[i],go.transform.position,go.transform.rotation);
			i++;
		}


		//  Jestli se prekazka ma rozbit, tak se rozbije, ale jen kdyz jsou zapnute extra castice.
		if(prekazkaExploduje && core.engine.nastaveniExtraCastice)
		{
			Instantiate(core.engine.VratNahodnyVybuch(),tr.position,Quaternion.identity);
			print("Prekazka explodovala");
		}

	}
}
