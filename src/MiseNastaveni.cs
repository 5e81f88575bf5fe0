/*
 * Runs one mission. Each frame it samples a success value and a failure value from the game, and
 * repeating invokes redraw a templated side text, update the progress target and test both
 * thresholds every 0.2 s. Crossing either threshold ends the game. InicializujMiseNastaveni must
 * run before Update, because Update uses core and the two samplers created there.
 */
using System;
using UnityEngine;

public class MiseNastaveni : MonoBehaviour
{
	private int hodnotaPromennaUspech;
	private int hodnotaPromennaNeuspech;
	
	public string popisek;
	
	public Promenna promennaUspech;
	public TestPromenne miseSplnenaKdyz;
	public int hodnotaSplneniMise;
	public string miseSplnenaText;
	private AktualizcePromennych aktualniPromennaUspech;
	
	public Promenna promennaNeuspech;
	public TestPromenne miseNesplnenaKdyz;
	public int hodnotaNesplneniMise;
	public string miseNesplnenaText;
	private AktualizcePromennych aktualniPromennaNeuspech;
	
	public string jmenoAchievmentu;
	
	private AchievmentyZasobnik achievmentZasobnik;
	
	private Core core;
	public float jakCastoAktualizovatPopisek = 0.5f;
	
	private float progresMise;


	public void InicializujMiseNastaveni()
	{
		core = GameObject.FindWithTag("Engine").GetComponent<Core>();
		
		// Without SystemTrabi.init the achievement holder stays null, and MiseSplnena then skips
		// reporting to it.
		if (SystemTrabi.init) achievmentZasobnik = GameObject.Find("ACHIEVMENTY").GetComponent<AchievmentyZasobnik>();
		
		aktualniPromennaUspech = new AktualizcePromennych();
		aktualniPromennaNeuspech = new AktualizcePromennych();
		
		popisek = "<color=#9999>" + popisek + "</color> ";
		
		InvokeRepeating("AktualizujPopisekVlevo", 0, jakCastoAktualizovatPopisek);
		InvokeRepeating("TestUspesneUkonceniMise", 0, 0.2f);
		
		// With Netestuj there is no failure test. The failure sampler still runs in Update, but
		// its switch matches no case and it returns 0.
		if (promennaNeuspech != Promenna.Netestuj) InvokeRepeating("TestNeuspesneUkonceniMise", 0, 0.2f);
	}
	
	private void Update()
	{
		hodnotaPromennaUspech = aktualniPromennaUspech.AktualizujPromenne(promennaUspech);
		hodnotaPromennaNeuspech = aktualniPromennaNeuspech.AktualizujPromenne(promennaNeuspech);
		
		// The bar moves toward progresMise by 0.06 per second, so filling an empty bar completely
		// takes about 17 s.
		core.ingameui.imageMissionProgress.fillAmount = Mathf.MoveTowards(	core.ingameui.imageMissionProgress.fillAmount,
														progresMise, Time.deltaTime*0.06f);
	}
	
	private void AktualizujPopisekVlevo()
	{
		// Placeholders: <hsm> is the success value and <zhsm> what remains to the success target;
		// <hnm> and <zhnm> are the same for failure; <br> is a newline. For example, a target of
		// 500 and a value of 120 shows 380 for <zhsm>.
		core.ingameui.textIngame.text = 	popisek
									.Replace("<hsm>", "<color=#FFFF>" + hodnotaPromennaUspech + "</color>")
									.Replace("<zhsm>", "<color=#FFFF>" + (hodnotaSplneniMise - hodnotaPromennaUspech) + "</color>")
									.Replace("<hnm>", "<color=#FFFF>" + hodnotaPromennaNeuspech + "</color>")
									.Replace("<zhnm>", "<color=#FFFF>" + (hodnotaNesplneniMise - hodnotaPromennaNeuspech) + "</color>")
									.Replace("<br>", "\n");

		// The cast makes it a float division: 120/500 gives 0.24. A target of 0 gives Infinity or
		// NaN rather than an exception.
		progresMise = (float)hodnotaPromennaUspech/hodnotaSplneniMise;
	}
	
	private void TestUspesneUkonceniMise()
	{
		if (!core.engine.konecHry)
		{
			if (miseSplnenaKdyz == TestPromenne.JeVetsiRovno)
			{
				if(hodnotaPromennaUspech >= hodnotaSplneniMise) 	MiseSplnena();
			}
			else if (miseSplnenaKdyz == TestPromenne.JeMensiRovno)
			{
				if(hodnotaPromennaUspech <= hodnotaSplneniMise) 	MiseSplnena();
			}
		}
	}
	
	private void TestNeuspesneUkonceniMise()
	{
		if (!core.engine.konecHry)
		{
			if (miseNesplnenaKdyz == TestPromenne.JeVetsiRovno)
			{
				if(hodnotaPromennaNeuspech >= hodnotaNesplneniMise)	MiseNesplnena();
			}
			else if (miseNesplnenaKdyz == TestPromenne.JeMensiRovno)
			{
				if(hodnotaPromennaNeuspech <= hodnotaNesplneniMise)	MiseNesplnena();
			}
		}
	}
	
	private void MiseSplnena()
	{	
		core.engine.miseSplnena = true;
	
		// The success counter grows only while this achievement's stored flag is not 1, so
		// replaying a finished mission does not count it again. The flag itself is not written
		// here.
		if (EncryptedPlayerPrefs.GetInt(jmenoAchievmentu) != 1)
		{
			EncryptedPlayerPrefs.SetInt("pocetUspesnychMisi", EncryptedPlayerPrefs.GetInt("pocetUspesnychMisi") + 1);
			print("Byla splnena nova mise! " + jmenoAchievmentu);
		}
		if (achievmentZasobnik != null) achievmentZasobnik.AchievmentSplnen(jmenoAchievmentu);
		
		core.ovladani.zvukTrysek.OkamziteVypniZvuk();
		
		// Setting konecHry stops both tests from acting and freezes the samplers at their last
		// values.
		core.engine.konecHry = true;

		print("Mise splnena");
	}
	
	private void MiseNesplnena()
	{
		// On failure the car's rigidbody is made non-kinematic, so physics moves it from then on.
		core.autoRB.isKinematic = false;
		core.engine.konecHry = true;
		
		print("Mise nesplnena");
	}


	/// <summary>
	/// Each instance keeps its own last value and jet timer, so success and failure sampling do not
	/// interfere with each other.
	/// </summary>
	public class AktualizcePromennych
	{
		private float casPouzivaniJetu = 0;
		private int hodnotaPromenna;
		
		private Engine engine;
		private Ovladani ovladani;
		private Transform auto;
		
		public AktualizcePromennych()
		{
			engine = GameObject.FindWithTag("Engine").GetComponent<Engine>();
			ovladani = GameObject.FindWithTag("Player").GetComponent<Ovladani>();
			auto = GameObject.FindWithTag("Player").transform;
		}
		
		public int AktualizujPromenne(Promenna promenna)
		{
			if (!engine.konecHry)
			{
				switch (promenna)
				{
					case Promenna.PocetMozku: 		hodnotaPromenna = engine.pocetMozku; break;
					case Promenna.CasHrani: 			hodnotaPromenna = (int)engine.casHrani; break;
					// Jet time adds frame time only on frames where the jet is on, and the sum is
					// truncated to whole seconds.
					case Promenna.CasPouzivaniJetu:		if (ovladani.jet) casPouzivaniJetu += Time.deltaTime;
														hodnotaPromenna = (int)casPouzivaniJetu;break;
					// Distance is the player's z position truncated to whole units.
					case Promenna.Dojezd: 			hodnotaPromenna = (int)auto.position.z; break;
					case Promenna.JetPouzit:			hodnotaPromenna = (ovladani.jet) ? 1 : 0; break;
					case Promenna.PocetSudu:			hodnotaPromenna = engine.pocetSudu; break;
					case Promenna.PocetPaliva:		hodnotaPromenna = engine.pocetPaliva; break;
				}
			}
			
			return hodnotaPromenna;
		}
	}


	public enum Promenna
	{
		Netestuj,
		PocetMozku,
		CasHrani,
		CasPouzivaniJetu,
		Dojezd,
		JetPouzit,
		PocetSudu,
		PocetPaliva
	}
	
	public enum TestPromenne
	{
		JeVetsiRovno,
		JeMensiRovno
	}
}
