using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Hlavni herni engine, stara se o ovladani zakladnich veci
/// </summary>
public class Engine: MonoBehaviour 
{

/// <summary>
/// Static so other scripts can read it without a reference; AplikujNastaveni sets it true at quality
/// level 5 and false below.
/// </summary>
public static bool lepsiShadery = false; //na true je level graficky nastaven výrazně lépe - pro pouziti ve skriptech
	
public bool survive;
public bool miseSplnena;
public float casHrani;
public int score;
public int pocetMozku;
public int pocetSudu;
public int pocetPaliva;
public int posledniBody;
public int nejlepsiScore;
public bool padlRekod;
public bool konecHry;

public Transform[] vybuchyLQ; //efekty vybuchu exploze malé kvality
public Transform[] vybuchyHQ; //efekty vybuchu exploze vysoké kvality

public Transform skorePrefab; //prefab na pridavani bodu

public int dohled;
public SurviveNastaveni surviveNastaveni;
public Reklama reklama;
	
private Core core;
private bool everyPlayZapnuto;
/// <summary>
/// Guards KonecHryCekani so it starts once, even though konecHry stays true on every later frame.
/// </summary>
private bool konecHryVolan; //pouze jednorázově spustit konecHry()

public Light hlavniSvetlo; //hlavní světlo
public GameObject[] svetlaTrabika;
	
[HideInInspector]
public bool nastaveniProstredi;
[HideInInspector]
public bool nastaveniProstrediHQ;
[HideInInspector]
public bool nastaveniExtraCastice;
[HideInInspector]
public bool nastaveniSvetla;
[HideInInspector]
public bool nastaveniVybuchy;

/// <summary>
/// Picks the pool by the explosion quality flag; the chosen array must not be empty, or indexing
/// throws.
/// </summary>
public Transform VratNahodnyVybuch()
{
	if(nastaveniVybuchy == true)
	{
		return vybuchyHQ[Random.Range(0, vybuchyHQ.Length)];
	}
	else
	{
		return vybuchyLQ[Random.Range(0, vybuchyLQ.Length)];
	}
}

void Awake()
{
	core = GameObject.FindWithTag("Engine").GetComponent<Core>();
	
	// Counts launches; GetInt returns 0 on the first run, so the count starts at 1.
	PlayerPrefs.SetInt("pocetSpusteni", PlayerPrefs.GetInt("pocetSpusteni") + 1);
	
	/*nastaveni grafiky podle uzivatelskeho nastaveni*/
	AplikujNastaveni();
	/*nastaveni grafiky podle uzivatelskeho nastaveni*/
	
	nejlepsiScore = EncryptedPlayerPrefs.GetInt("nejlepsiScore");
	
	if(PlayerPrefs.GetInt("everyplay") == 1) //je everyplay zapnuto?
	{
		Everyplay.StartRecording();
		everyPlayZapnuto = true;
	}
}

void Start()
{
	// If the Init scene was skipped, load it and then this scene again, and skip ad setup for this
	// pass.
	if(SystemTrabi.init == false) //pokud init nebylo spusteno jako prvni
	{
		Application.LoadLevel("Init");
		Application.LoadLevel(Application.loadedLevelName);
		return;
	}

	reklama.InitReklamy();
}

void DebugCasHrani()
{
	print("Cas hrani " + (int) casHrani);
}

void Update()
{
	/*zapauz nebo odpauz hru*/
	if(Input.GetButtonDown("Pauza") && konecHry == false)
	{
		// Only exactly 1 counts as running, so any other time scale is treated as paused and gets
		// resumed.
		if(Time.timeScale == 1f)
		{
			core.ingameui.pauzaButton.onClick.Invoke();
		}
		else
		{
			core.ingameui.odpauzujButton.onClick.Invoke();
		}
	}
	/*zapauz nebo odpauz hru*/

	if(konecHry == true)
	{
		if(konecHryVolan == false)
		{
			konecHryVolan = true;
			StartCoroutine(KonecHryCekani());
		}
	}
	//pokud mise nebyla splnena
	//hra fungouje na principu casovace, pricita cas a jakmile dosahne casu konce hry, HARDCORE je skoncen
	else
	{
		// Survival runs are timed: when the clock reaches casKonceHry the run ends as a success.
		casHrani += Time.deltaTime;
		if(casHrani >= surviveNastaveni.casKonceHry)
		{
			miseSplnena = true;
			konecHry = true;
		}
	}
	//pokud mise nebyla splnena
}
	
public void Pauza()
{
	if(Time.timeScale == 1f)
	{
		Time.timeScale = 0f;
		core.blur.enabled = true;
		if(everyPlayZapnuto == true)
		{
			Everyplay.PauseRecording();
		}
	}
	else
	{
		Time.timeScale = 1f;
		core.blur.enabled = false;
		if(everyPlayZapnuto == true)
		{
			Everyplay.ResumeRecording();
		}
	}
}
	
public void RestartLevelu()
{
	// Every menu action is ignored while a Chartboost ad is on screen, so a tap cannot pass
	// through the ad.
	if(ChartboostSDK.Chartboost.isImpressionVisible() == false)
	{
		reklama.SchovejReklamu();
		
		if(miseSplnena == true && survive == false) //pokud je mise splnena
		{
			string[] seznam = GameObject.Find("ACHIEVMENTY").GetComponent<AchievmentyZasobnik>().achievmentyJmena;
			string jakyLevelHraju = PlayerPrefs.GetString("jakyLevelHraju");
			
			// Finds the current level in the achievement list; if it is not there, index ends
			// equal to the list length.
			int index = 0;
			foreach(string item in seznam)
			{
				if("LEVEL " + item == jakyLevelHraju)
				{
					break;
				}
				index++;
			}
			
			core.ingameui.panelLoading.SetActive(true);
			core.ingameui.panelKonec.SetActive(false);
			Time.timeScale = 1f;
			
			// The last level in the list goes back to the menu; any other level saves the next
			// name and reloads the scene.
			if(seznam.Length == index + 1)
			{
				Application.LoadLevel("Menu");
			}
			else
			{
				PlayerPrefs.SetString("jakyLevelHraju", "LEVEL " + seznam[index + 1]);
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		else //restart levelu/hardcore
		{
			Time.timeScale = 1f;
			core.blur.enabled = false;
			core.ingameui.panelLoading.SetActive(true);
			core.ingameui.panelPauza.SetActive(false);
			core.ingameui.panelKonec.SetActive(false);
			
			Application.LoadLevel(Application.loadedLevel);
			print("Restartuji level");
		}
	}
}
	
IEnumerator KonecHryCekani()
{
	// Shows the crack panel when the run ended with fuel left and no success, meaning a crash and
	// not an empty tank.
	if(core.ovladani.palivo > 0f && miseSplnena == false)
	{
		core.ingameui.panelCrack.SetActive(true);
	}
	// A failed run waits 2 seconds so the crash can be seen; a success goes straight to the end
	// screen.
	if(miseSplnena == false) //nencekavat pokud je mise splnena
	{
		yield return new WaitForSeconds(2f);
	}
	// Pauza toggles, so this freezes time only because the run is still at a time scale of 1 here.
	Pauza(); //simulace zastaveni casu & blur
	core.ingameui.panelIngame.GetComponent<Animator>().Play("Zmensi"); //zmensuje desne tlacitka
	core.ingameui.panelKonec.GetComponent<Animator>().Play("Zvetsi"); //zvetsuje prostredni tlacitka v panelu konce
	core.ingameui.fuelKontrolka.SetActive(false); //zhasni rezervu
	KonecHry(); //konec hry pro Survive nebo Mission
}
	
public void KonecHry()
{
	// Set here too, so calling KonecHry directly also stops the Update path from starting it a
	// second time.
	konecHryVolan = true;
	reklama.ZobrazReklamu();
	
	konecHry = true;
	core.blur.enabled = true;
	core.engine.GetComponent<GUIZmenVybrane>().ZmenVybranyObjektOkamzite(core.ingameui.restartButton);
	
	// Adds this run's brains to the saved total, so a second call would add them twice.
	EncryptedPlayerPrefs.SetInt("pocetMozku", EncryptedPlayerPrefs.GetInt("pocetMozku") + pocetMozku);
	core.ingameui.labelBrainsKonec.text = EncryptedPlayerPrefs.GetInt("pocetMozku").ToString();
	
	ZmenaNavigaceKonce(); //predela navigaci v panelu konce
	
	if(survive == true) //pokud se jedna o hru v HARDCORE
	{
		core.ingameui.konecRestart.SetActive(true);
		
		// Survival bonus is 2 points per whole second, e.g. 45.7 s adds 90.
		score = score + (int) casHrani * 2;
		if(everyPlayZapnuto == true)
		{
			Everyplay.SetMetadata("score", score);
			Everyplay.StopRecording();
		}
		if(miseSplnena == true)
		{
			core.ingameui.konecText.text = "<size=60>CONGRATULATION!\nYOU SURVIVED</size>";
		}
		else if(padlRekod == true)
		{
			if(nejlepsiScore == 0)
			{
				core.ingameui.konecText.text = "<size=44>NO BEST SCORE ELSE</size>";
			}
			else
			{
				core.ingameui.konecText.text = "<size=44>!!! NEW BEST SCORE !!!</size>";
			}
		}
		else
		{
			core.ingameui.konecText.text = "<color=#9999><size=44>BEST SCORE</size></color> <size=44>" + nejlepsiScore + "</size>";
		}
		
		//ulozeni vysledku
		if(padlRekod == true)
		{
			// Saves the score after the bonus, so the stored best includes the time bonus.
			EncryptedPlayerPrefs.SetInt("nejlepsiScore", score);
			print("Ukladam novy rekord");
		}
		
		core.ingameui.konecText.text = core.ingameui.konecText.text + "\n<color=#9999>SCORE</color> " + score;
		//ulozeni vysledku
		
		print("Ukoncuji survive hru");
	}
	else //jinak pokud se hraje mise
	{
		if(everyPlayZapnuto == true)
		{
			Everyplay.StopRecording();
		}
		//jestli byla mise splnena
		if(miseSplnena == true)
		{
			core.ingameui.konecNext.SetActive(true);
			// Level settings are found by the GameObject named after the saved level string; <br>
			// becomes a line break.
			core.ingameui.konecText.text = GameObject.Find(PlayerPrefs.GetString("jakyLevelHraju")).GetComponent<MiseNastaveni>().miseSplnenaText.Replace("<br>", "\n");
		}
		else //jinak mise byla nesplnena
		{
			core.ingameui.konecRestart.SetActive(true);
			core.ingameui.konecText.text = GameObject.Find(PlayerPrefs.GetString("jakyLevelHraju")).GetComponent<MiseNastaveni>().miseNesplnenaText.Replace("<br>", "\n");
		}
		print("Ukoncuji mission hru");
	}
}
	
public void ZobrazEveryplay()
{
	if(ChartboostSDK.Chartboost.isImpressionVisible() == false)
	{
		Everyplay.PlayLastRecording();
	}
}
	
public void DoMenu()
{
	if(ChartboostSDK.Chartboost.isImpressionVisible() == false)
	{
		reklama.SchovejReklamu();
		Time.timeScale = 1f;
		core.ingameui.panelLoading.SetActive(true);
		core.ingameui.panelKonec.SetActive(false);
		Application.LoadLevel("Menu");
	}
}
	
void ZmenaNavigaceKonce()
{
	foreach(GUISchovejKdyz item in core.ingameui.schovejKdyz)
	{
		item.ProvedSchovejKdyz();
	}
	
	foreach(GUIPredelejNavigaci item in core.ingameui.predelejNavigaci)
	{
		item.ProvedPredelaniNavigace();
	}
}
	
/*obchodni funkce*/
public void RadliceKup()
{
	if(ChartboostSDK.Chartboost.isImpressionVisible() == false)
	{
		if(EncryptedPlayerPrefs.GetInt("radlice") == 0)
		{
			int mozky = EncryptedPlayerPrefs.GetInt("pocetMozku");
			// The blade costs 500 brains and can be bought once; the flag 1 blocks a repeat
			// purchase.
			if(mozky >= 500)
			{
				EncryptedPlayerPrefs.SetInt("pocetMozku", mozky - 500);
				EncryptedPlayerPrefs.SetInt("radlice", 1);
				ZobrazDialogVyskakujiciIngame("YOU HAVE GOT\nBLADE NOW!");
				core.ingameui.labelBrainsKonec.text = EncryptedPlayerPrefs.GetInt("pocetMozku").ToString();
				ZmenaNavigaceKonce();
				core.engine.GetComponent<GUIZmenVybrane>().ZmenVybranyObjektOkamzite(core.ingameui.restartButton);
				
				print("Radlice koupena");
			}
			else
			{
				ZobrazDialogVyskakujiciIngame("YOU NEED 500 BRAINS,\nGET IT <color=red>FREE</color>!");
				print("Nemas penize na radlici");
			}
		}
	}
}
/*obchodni funkce*/

public void ZobrazDialogVyskakujiciIngame(string text)
{
	core.ingameui.textDialog.text = text;
	// Restarts the popup animation from frame 0 so a second message plays again.
	core.ingameui.dialogAnimator.Play("VyskakovaciOkno", -1, 0.0f);
}
	
/*nastaveni grafiky*/
void AplikujNastaveni()
{
	/*prvky vsech urovni grafiky*/
			
	int grafika = PlayerPrefs.GetInt("grafika");
	
	// Each level adds to the lower ones; dohled ends at the highest step reached (0→60 … 4+→90).
	if(grafika == 0)
	{
		dohled = 60;
		print("Grafika je na nejnizsim stupni");
	}
	if(grafika >= 1)
	{
		dohled = 65;
		nastaveniProstredi = true; //prostredi v pozadi (hory, kopec, krajina, obloha)
	}
	if(grafika >= 2)
	{
		dohled = 70;
		QualitySettings.SetQualityLevel(1, true);
	}
	if(grafika >= 3)
	{
		dohled = 80;
		nastaveniExtraCastice = true; //extra castice v pozadi
		nastaveniProstrediHQ = true; //lepsi krajina na levels
	}
	if(grafika >= 4)
	{
		dohled = 90;
		Camera.main.GetComponent<ColorCorrectionCurves>().enabled = true; //barevne korekce
		Camera.main.GetComponent<Fisheye>().enabled = true; //rybi efekt
	}
	
	if(grafika >= 5)
	{
		hlavniSvetlo.shadows = LightShadows.Hard;
		
		if(GameObject.Find(PlayerPrefs.GetString("jakyLevelHraju")).GetComponent<Level>().zapniSvetlaTrabika == true)
		{
			svetlaTrabika[0].SetActive(true);
			svetlaTrabika[1].SetActive(true);
		}
		
		nastaveniSvetla = true; //svetla v levelu
		nastaveniVybuchy = true; //lepsi efekty vybuchu na levels
		lepsiShadery = true; //lepsi shadery
	}
			
	/*prvky vsech urovni grafiky*/
			
	if(grafika < 2)
	{
		QualitySettings.SetQualityLevel(0, true);
	}
	if(grafika < 4)
	{
		Camera.main.GetComponent<ColorCorrectionCurves>().enabled = false;
		Camera.main.GetComponent<Fisheye>().enabled = false;
	}
	if(grafika < 5)
	{
		hlavniSvetlo.shadows = LightShadows.None;
		lepsiShadery = false;
	}
}
/*nastaveni grafiky*/
}
