/*
 * Runs the main menu. Start seeds first-run defaults, shows at most one of the rank, rate or share
 * panels based on the launch count, copies the stored music, recording and graphics settings into
 * the controls, and draws the garage. UI callbacks write those settings back to PlayerPrefs.
 * Garage buttons spend the "pocetMozku" balance through UtratMozky and then redraw with
 * NastavGaraz. Play stores the chosen level and loads the tutorial scene on the first play, and
 * the level scene after that.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;

public class Menu : MonoBehaviour {

	public GameObject hlavniPanel;
	public GameObject ratePanel;
	public GameObject quitPanel;
	public GameObject tutorialRankPanel;
	public GameObject tutorialFacebookPanel;
	public Animator dialogAnimator;
	public Text textDialogu;
	public GameObject buttonQuitBack;
	public Toggle toggleHudba;
	public Toggle toggleEveryplay;
	public Slider sliderGrafika;
	public Text popisText;
	public Text nejlepsiSkoreText;
	public Image progressGasSize;
	public Image progressRocket;
	public Image progressJetPower;
	public Image progressRadlice;
	public Text labelGasSize;
	public Text labelRocket;
	public Text labelJetPower;
	public Text labelRadlice;
	public Text labelMozky;
	public KonfigurujJoysticky konfigurujJoysticky;
	/// <summary>
	/// Stays false until Start finishes, so NastavGrafiku ignores any slider change caused by Start
	/// itself writing the stored value into the slider.
	/// </summary>
	bool provadej;
	/// <summary>
	/// Holds the selection from when the quit panel opened, so closing the panel gives gamepad
	/// focus back to the same control.
	/// </summary>
	GameObject vybranyPredQuit;

	// Use this for initialization
	void Start () {

		//  Jestli jsme v prazdne scene, tak se vratim do init.
		if(!SystemTrabi.init)
		{
			Application.LoadLevel("Init");
			Application.LoadLevel(Application.loadedLevelName);
			return;
		}

		//  Posle dosavadni achievminty na server.
		GameObject.Find("ACHIEVMENTY").GetComponent<AchievmentyZasobnik>().PosliAchievmentyNaServer();

		//  Pokud jsme na shieldu, tak 60 FPS.
		if(KonfigurujJoysticky.shield)
			Application.targetFrameRate = 60;
		else
			Application.targetFrameRate = 30;



		// Must run before the code below, because the panel checks and the graphics slider read
		// keys that it seeds.
		PrvniSpusteni();

		//  Jestli ukazuju rank, tak ho ukazu.
		if(PlayerPrefs.GetInt("pocetSpusteni") >= 3 && PlayerPrefs.GetInt("rankZobrazen") == 0)
		{
			// The checks form an else-if chain, so only one panel shows per launch. For example,
			// at launch count 7 with the rank panel never shown, the rank panel wins and the rate
			// panel waits for a later launch. Each flag is set as its panel opens, so that panel
			// is not offered again.
			PlayerPrefs.SetInt("rankZobrazen",1);		
			hlavniPanel.SetActive(false);
			tutorialRankPanel.SetActive(true);
		}
		//  Jestli ukazuju hodnoceni, tak ho ukazu.
		else if(PlayerPrefs.GetInt("pocetSpusteni") >= 6 && PlayerPrefs.GetInt("rateZobrazen") == 0)
		{
			PlayerPrefs.SetInt("rateZobrazen",1);
			hlavniPanel.SetActive(false);
			ratePanel.SetActive(true);
		}
		//  Jestli ukazuju posteni na facebooku, tak ho ukazu.
		else if(PlayerPrefs.GetInt("pocetSpusteni") >= 12 && PlayerPrefs.GetInt("facebookZobrazen") == 0)
		{
			PlayerPrefs.SetInt("facebookZobrazen",1);		
			hlavniPanel.SetActive(false);
			tutorialFacebookPanel.SetActive(true);
		}


		//  Nastavuje hudbu a everyplay.
		if(PlayerPrefs.GetInt("hudba") == 1)
			toggleHudba.isOn = false;
		else
			toggleHudba.isOn = true;
			
		// As with music, a stored 1 turns the toggle off. isOn means the feature is off, which is
		// why the toggle handlers write 0 when isOn is true.
		if(PlayerPrefs.GetInt("everyplay") == 1)
			toggleEveryplay.isOn = false;
		else
			toggleEveryplay.isOn = true;


		//  Nastavuje grafiku.
		sliderGrafika.value = PlayerPrefs.GetInt("grafika");
		// The label is read from the stored key, not from the slider. A value outside 0–5 leaves
		// the label text unchanged.
		NastavPopisekGrafiky();

		//  Nastavuje garaz.
		NastavGaraz();



		//  Ukazuje nejlepsi skore.
		int nejlepsiSkore = EncryptedPlayerPrefs.GetInt("nejlepsiScore");
		// A score of zero or less hides the label entirely.
		if(nejlepsiSkore > 0)
			nejlepsiSkoreText.text = "BEST SCORE\n<size=80>"+nejlepsiSkore+"</size>";
		else
			nejlepsiSkoreText.text = string.Empty;		



		provadej = true;
	}

	/// <summary>
	/// Picks a random track on the object tagged SystemTrabi, then plays its AudioSource when the
	/// toggle is off or stops it when the toggle is on. Does nothing if no such object exists.
	/// </summary>
	void NastavHudbu()
	{
		GameObject go = GameObject.FindWithTag("SystemTrabi");

		if(go != null)
		{
			go.GetComponent<Hudba>().NahodnaSkladba();

			if(!toggleHudba.isOn)
			{
				go.GetComponent<AudioSource>().Play();
				print("Zapinam hudbu");
			}
			else
			{
				go.GetComponent<AudioSource>().Stop();
				print("Vypinam hudbu");
			}
		}
	}

	//\\ UPDATE //\\.
	void Update()
	{
		// The "Pauza" button opens and closes the quit panel through the same toggle that the
		// on-screen control uses.
		konfigurujJoysticky.KlavesoveDotykoveOvladani();

		//  Vypinani aplikace pomoci back buttonu.
		if(Input.GetButtonDown("Pauza"))
			QuitMenu();
	}

	/// <summary>
	/// Three independent one-shot blocks, each guarded by its own flag. An install that already
	/// passed the earlier blocks still runs a later one once.
	/// </summary>
	void PrvniSpusteni()
	{
		//  Jestli spoustim prvni, tak dam prvni spusteni na jednicku a zaroven nastavim hudbu na true, abych si mohl testnout ze jsem prvni z parent.
		if(PlayerPrefs.GetInt("prvniSpusteni") == 0)
		{
			PlayerPrefs.SetInt("prvniSpusteni",1);
			PlayerPrefs.SetInt("hudba",1);

			// Baseline upgrade levels. NastavGaraz subtracts exactly 100, 10 and 6 from these
			// keys, so all three bars start empty.
			EncryptedPlayerPrefs.SetInt("palivo",100);
			EncryptedPlayerPrefs.SetInt("pocetStrel",10);
			EncryptedPlayerPrefs.SetInt("silaTrysek",6);


			print("Spoustim poprve");
		}


		//  Jestli spoustim prvni, tak pripojim meho hrace do gplus, kvuli prvnimu uspechu.
		if(PlayerPrefs.GetInt("prvniSpusteni2") == 0)
		{
			PlayerPrefs.SetInt("prvniSpusteni2",1);

			//  Nastavuji grafiku na hodne az na shieldu nebo ve web playeru.
			if(KonfigurujJoysticky.shield || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer )
				PlayerPrefs.SetInt("grafika",(int)sliderGrafika.maxValue);
			else
				PlayerPrefs.SetInt("grafika",3);


			//  Smazavi tutorial, nejlepsi score, prihlasuju.
			// Clearing tutorialZobrazen forces the tutorial on the next Play.
			PlayerPrefs.DeleteKey("tutorialZobrazen");
			EncryptedPlayerPrefs.DeleteKey("nejlepsiScore");
			GetComponent<GPlay_moje>().PrihlasDoGPlus();
		}

		//  Jestli spoustim prvni, tak znovu ukazu tutorial.
		if(PlayerPrefs.GetInt("prvniSpusteni3") == 0)
		{
			PlayerPrefs.SetInt("prvniSpusteni3",1);
			// Clears the tutorial flag again, even for installs that already had prvniSpusteni2
			// set.
			PlayerPrefs.DeleteKey("tutorialZobrazen");
		}
	}


	//  Quit applikace.
	public void QuitMenu()
	{
		// Opening saves the current selection and focuses buttonQuitBack. Closing restores the
		// saved selection.
		if(!quitPanel.activeSelf)
		{
			vybranyPredQuit = EventSystem.current.currentSelectedGameObject;
			quitPanel.SetActive(true);
			EventSystem.current.SetSelectedGameObject(buttonQuitBack);			
		}
		else
		{
			quitPanel.SetActive(false);
			EventSystem.current.SetSelectedGameObject(vybranyPredQuit);
		}
			
	}
	
	//  Play game.
	public void Play(string jakyLevel)
	{
		StartCoroutine(SpustHru(jakyLevel));
	}
	
	IEnumerator SpustHru(string jakyLevel)
	{
		// Stored before the half-second wait, because the scene that gets loaded reads the level
		// name from PlayerPrefs.
		PlayerPrefs.SetString("jakyLevelHraju",jakyLevel);
		yield return new WaitForSeconds(0.5f);
		
		if(PlayerPrefs.GetInt("tutorialZobrazen") == 1)
			Application.LoadLevel("Level");
		else
		{
			// Set before loading the tutorial, so the next Play goes straight to Level.
			PlayerPrefs.SetInt("tutorialZobrazen",1);
			Application.LoadLevel("Tutorial");
		}
	}
	
	public void VypniZapniHudbu()
	{
		// isOn means music is off: this writes 0 when the toggle is on and 1 when it is off, then
		// NastavHudbu applies the change.
		if(toggleHudba.isOn)
			PlayerPrefs.SetInt("hudba",0);
		else
			PlayerPrefs.SetInt("hudba",1);
			
		NastavHudbu();				
		print("Nastavuji hudbu");
	}
	
	public void VypniZapniEveryplay()
	{
		if(toggleEveryplay.isOn)
			PlayerPrefs.SetInt("everyplay",0);
		else
			PlayerPrefs.SetInt("everyplay",1);
			
		print("Nastavuji everyplay");
	}
	
	public void JdiNaFacebook()
	{
		Application.OpenURL("http://www.facebook.com/ExampleStudio");
	}
	
	public void JdiDoStoru()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.TrabieVsZombies");
	}
	
	public void Rate() {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.TrabieVsZombies");
	}

	public void NastavGrafiku()
	{
		if(provadej)
		{	
			//  Nastavi a ukaze popisek grafiky.
			int zvolena = (int)sliderGrafika.value;
			PlayerPrefs.SetInt("grafika",zvolena);
			NastavPopisekGrafiky();
		}
	}

	void NastavPopisekGrafiky()
	{
		switch(PlayerPrefs.GetInt("grafika"))
		{
		case 0:
			popisText.text = "No effects & No environment";
			break;
		case 1:
			popisText.text = "+Simple Environment & Better view distance";
			break;
		case 2:
			popisText.text = "+Better textures & Better view distance";
			break;
		case 3:
			popisText.text = "+More Particles & Detailed Environment";
			break;
		case 4:
			popisText.text = "+Post Effects & Best view distance";
			break;
		case 5:
			popisText.text = "+Lights & Shadows & Extra explosions";
			break;
		}
	}


	/// <summary>
	/// Every upgrade is skipped while a Chartboost impression is visible. The cap is checked before
	/// UtratMozky, so no brains are spent at the cap. Fuel costs 100 per +1 and stops at 150.
	/// </summary>
	public void GasSizeZmena()
	{
		if(!ChartboostSDK.Chartboost.isImpressionVisible())
		{
			if(EncryptedPlayerPrefs.GetInt("palivo") < 150 && UtratMozky(100))
			{
				EncryptedPlayerPrefs.SetInt("palivo",EncryptedPlayerPrefs.GetInt("palivo")+1);
				NastavGaraz();
			}
		}
	}
	
	public void RocketZmena()
	{
		if(!ChartboostSDK.Chartboost.isImpressionVisible())
		{
			// Each extra rocket costs 200, with a cap of 50.
			if(EncryptedPlayerPrefs.GetInt("pocetStrel") < 50 && UtratMozky(200))
			{
				EncryptedPlayerPrefs.SetInt("pocetStrel",EncryptedPlayerPrefs.GetInt("pocetStrel")+1);
				NastavGaraz();
			}
		}
		
	}
	
	public void JetPowerZmena()
	{
		if(!ChartboostSDK.Chartboost.isImpressionVisible())
		{
			// Each jet step costs 300, with a cap of 12.
			if(EncryptedPlayerPrefs.GetInt("silaTrysek") < 12 && UtratMozky(300))
			{
				EncryptedPlayerPrefs.SetInt("silaTrysek",EncryptedPlayerPrefs.GetInt("silaTrysek")+1);
				NastavGaraz();
			}
		}
		
	}
	
	public void RadliceZmena()
	{
		if(!ChartboostSDK.Chartboost.isImpressionVisible())
		{
			// A one-time purchase of 500. Prekazka.ZlikvidujRadlici sets the key back to 0 when
			// the plough is lost, which makes it buyable again.
			if(EncryptedPlayerPrefs.GetInt("radlice") == 0 && UtratMozky(500))
			{
				EncryptedPlayerPrefs.SetInt("radlice",1);
				NastavGaraz();
			}
		}		
	}
	
	/// <summary>
	/// Deducts only when the balance covers the price. For example, 250 brains and a price of 200
	/// leave 50 and return true; with 150 brains nothing changes, the popup shows and it returns
	/// false.
	/// </summary>
	bool UtratMozky(int mozku)
	{
		int mozky = EncryptedPlayerPrefs.GetInt("pocetMozku");
		
		if(mozky >= mozku)
		{
			EncryptedPlayerPrefs.SetInt("pocetMozku",mozky-mozku);
			return true;
		}
		else
		{
			ZobrazVyskakovaciDialog("YOU DON´T HAVE\nENOUGH BRAINS,\nGET IT <color=red>FREE</color>!");
			return false;
		}
	}

	public void ZobrazVyskakovaciDialog(string text)
	{
		textDialogu.text = text;
		// Layer -1 with normalized time 0 restarts the popup animation from its start, even if it
		// is already playing.
		dialogAnimator.Play("VyskakovaciOkno",-1,0);
	}
	
	void NastavGaraz()
	{
		// Each bar is the level above baseline divided by the range. For example, fuel 125 gives
		// (125−100)/50 = 0.5.
		progressGasSize.fillAmount = (EncryptedPlayerPrefs.GetInt("palivo")-100)*1f/50f;	
		labelGasSize.text = EncryptedPlayerPrefs.GetInt("palivo").ToString()+" %";
		
		progressRocket.fillAmount = (EncryptedPlayerPrefs.GetInt("pocetStrel")-10)*1f/40f;
		labelRocket.text = EncryptedPlayerPrefs.GetInt("pocetStrel").ToString();
		
		progressJetPower.fillAmount = (EncryptedPlayerPrefs.GetInt("silaTrysek")-6)*1f/6f;
		// The percentage comes from the bar fill. For example, silaTrysek 9 gives fill 0.5, so the
		// label reads "150 %".
		labelJetPower.text = ((int)(progressJetPower.fillAmount*100)+100).ToString()+" %";
		
		// The stored 0 or 1 is used directly as the fill; a value of 1 shows BOUGHT.
		progressRadlice.fillAmount = EncryptedPlayerPrefs.GetInt("radlice");
		if(progressRadlice.fillAmount == 1)
			labelRadlice.text = "BOUGHT";
		else
			labelRadlice.text = string.Empty;
		
		labelMozky.text = EncryptedPlayerPrefs.GetInt("pocetMozku").ToString();
	}

	public void VypniHru()
	{
		Application.Quit();
		print("Vypinam");
	}
}
