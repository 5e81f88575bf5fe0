using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Ovladani UI v ingame (hlavni hra)
/// </summary>
public class IngameUI:MonoBehaviour 
{
//hodnoty
public enum RozlozeniTlacitek
{
	ZataceniPoStranach,
	ZataceniNaStrane,
	BezZataceni
}

/*panely*/
public GameObject panelIngame;
public GameObject panelLoading;
public GameObject panelPauza;
public GameObject panelKonec;
public GameObject panelCrack;
/*panely*/
	
public Button pauzaButton;
public Button odpauzujButton;
public Button konecHryButton;
	
public GameObject restartButton; //celý objekt na deaktivaci objektu v hierarchii
	
/*ingame GUI*/
public Text textIngame; //zobrazí text uprostřed obrazovky ingame
public Text labelBrains; //zobrazí mozkový rekord v ingame
public Image imageMissionProgress; //zobrazuje postup mise
/*ingame GUI*/
	
public Transform fuelRucicka; //gameobject specialni rucicky na paliva na cerno
public GameObject fuelKontrolka; //textura rezervy
public Text labelRaketyPocet; //ukazuje  pocet raket pro dotykove ovladani
public Text labelRaketyPocetGamepad; //ukazuje  pocet raket pro GAMEPAD ovladani
public GameObject raketyPodklad; //obrazek pod ukazem poctu raket pro specialne odemcena auta
public Text labelBrainsKonec; //zobrazuje mozky v konci
public Text textBuyBlade; //cena na text za koupi radlice GUI v konci
	
public Animator dialogAnimator; //animator komponenta objektu textDialog
public Text textDialog; //zobrazi text uprostred obrazovky s moznosti naplanovani animace
	
//konec hry ingame GUI
public Text konecText; //podrobnosti o vysledku
public GameObject konecRestart; //tlacitko se jmenem button-restart
public GameObject konecNext; //tlacitko se jmenem button-next (dalsi level)
//konec hry ingame GUI

//splashe na shieldy
public GameObject[] splashe; //splashe na nepratele
public GameObject[] splasheZeSudu; //splashe ze sudu
//splashe na shieldy
	
public KonfigurujJoysticky konfigurujJoysticky; //script pro konfiguraci joysticku v UI
public RozlozeniTlacitek rozlozeniTlacitek;

public RectTransform placeholder1;
public RectTransform placeholder2;
public RectTransform placeholder3;
public RectTransform placeholder4;
public RectTransform placeholder5;
public RectTransform placeholder6;

public RectTransform buttonDoleva;
public RectTransform buttonDoprava;
public RectTransform buttonTrysky;
public RectTransform buttonRakety;
public RectTransform buttonLevyZombie;
public RectTransform buttonPravyZombie;
	
public Image buttonLevyZombieImage;
public Image buttonPravyZombieImage;

public GUISchovejKdyz[] schovejKdyz; //pro schovani daneho objektu v panelu konce
public GUIPredelejNavigaci[] predelejNavigaci; //pro predelani navigace objektu v panelu konce
	
private Core core;

private float stav;
private float novyStav;
	
void Awake()
{
	core = GameObject.FindWithTag("Engine").GetComponent<Core>();
	InvokeRepeating("NastavKontrolky", 0f, 0.5f);
	imageMissionProgress.fillAmount = 0F;
}

void Start()
{
	// Any saved value outside 0–2 leaves the layout as set in the Inspector.
	switch(PlayerPrefs.GetInt("rozlozeniTlacitek"))
	{
		case 0:
			rozlozeniTlacitek = RozlozeniTlacitek.ZataceniPoStranach;
			break;
		case 1:
			rozlozeniTlacitek = RozlozeniTlacitek.ZataceniNaStrane;
			break;
		case 2:
			rozlozeniTlacitek = RozlozeniTlacitek.BezZataceni;
			break;
	}
	
	switch(rozlozeniTlacitek)
	{
		case RozlozeniTlacitek.ZataceniPoStranach:
			buttonTrysky.position = placeholder6.position;
			buttonDoleva.position = placeholder2.position;
			buttonDoprava.position = placeholder5.position;
			buttonRakety.position = placeholder1.position;
			buttonLevyZombie.position = placeholder3.position;
			buttonPravyZombie.position = placeholder4.position;
			break;
		case RozlozeniTlacitek.ZataceniNaStrane:
			buttonTrysky.position = placeholder5.position;
			buttonDoleva.position = placeholder2.position;
			buttonDoprava.position = placeholder3.position;
			buttonRakety.position = placeholder4.position;
			buttonLevyZombie.position = placeholder1.position;
			buttonPravyZombie.position = placeholder6.position;
			break;
		case RozlozeniTlacitek.BezZataceni:
			buttonTrysky.position = placeholder5.position;
			buttonRakety.position = placeholder2.position;
			// This layout has no steering buttons, so they are hidden and not moved.
			buttonDoleva.gameObject.SetActive(false);
			buttonDoprava.gameObject.SetActive(false);
			buttonLevyZombie.position = placeholder1.position;
			buttonPravyZombie.position = placeholder6.position;
			break;
	}
	
	buttonLevyZombieImage.enabled = false;
	buttonPravyZombieImage.enabled = false;
}

void Update()
{
	konfigurujJoysticky.KlavesoveDotykoveOvladani();
	
	//pocita s rotaci porovzenou na -100
	//jelikoz hodnota rotace je -(0 .. -90),
	//rucicka se moze otocit pouze smerem doleva
	//z hoandy 0 do -100,
	//hodnota v palivu muze se zpocitali pouze v plusovem cisle tak to nejdrive upravim
	//na zaporne a pak vynasobim rotaci
	
	labelBrains.text = core.engine.pocetMozku.ToString(); //zobrazeni aktualniho stavu
	
	// Maps fuel to 0..-100 degrees, e.g. half a tank gives -50; a tank size of 0 divides by zero.
	novyStav = (core.ovladani.palivo * -100)/core.ovladani.velikostNadrze;
	// The needle turns at most 100 degrees a second toward the new value, so jumps look smooth.
	stav = Mathf.MoveTowards(stav, novyStav, Time.deltaTime*100);
	fuelRucicka.eulerAngles = new Vector3(0, 0, stav);
}
	
void NastavKontrolky()
{
	// The reserve light is checked twice a second and is on below 40 % of the tank while the game
	// runs.
	if(core.ovladani.palivo < 0.4f * core.ovladani.velikostNadrze && core.engine.konecHry == false)
	{
		fuelKontrolka.SetActive(true);
	}
	else
	{
		fuelKontrolka.SetActive(false);
	}
}
	
public IEnumerator ZobrazSplash(GameObject[] splasheObecne, float zaJakDlouhoSchovat)
{
	int pojistka = 0;
	GameObject jakySplash;
	
	do
	{
		jakySplash = splasheObecne[Random.Range(0, splasheObecne.Length)];
		// Gives up after more than Length tries and then reuses an active splash; its timer may
		// hide it early.
		if(pojistka > splasheObecne.Length)
		{
			print("Nemohl jsem najit nepouzity splash");
			break;
		}
		pojistka++;
	}
	while(jakySplash.activeSelf == true);
	
	jakySplash.SetActive(true);
	yield return new WaitForSeconds(zaJakDlouhoSchovat);
	jakySplash.SetActive(false);
}
	
/*klavesove ovladani*/

public void Doleva()
{
	core.ovladani.horizontal = -1f;
}
	
public void DolevaVypni()
{
	core.ovladani.horizontal = 0f;
}
	
public void Doprava()
{
	core.ovladani.horizontal = 1f;
}
	
public void DopravaVypni()
{
	core.ovladani.horizontal = 0f;
}
	
public void Trysky()
{
	core.ovladani.jet = true;
}
	
public void TryskyVypni()
{
	core.ovladani.jet = false;
}
	
public void Vystrel()
{
	core.ovladani.vystrel = true;
}

public void ZabijLeveho()
{
	 core.ovladani.zabijLeveho = true;
}

public void ZabijPraveho()
{
	 core.ovladani.zabijPraveho = true;
}
/*klavesove ovladani*/
}
