/*
 * Drives the player car kinematically. Update reads keyboard or tilt input and accumulates lateral
 * position, height, forward depth, yaw and pitch into the aktualni fields. FixedUpdate applies
 * those values through MovePosition and MoveRotation while the game is running. Awake loads fuel,
 * rockets, jet strength and plough ownership from the same EncryptedPlayerPrefs keys that the menu
 * garage writes. When fuel or zivoty reaches zero, Update sets core.engine.konecHry and makes the
 * body non-kinematic so physics takes over.
 */
using UnityEngine;
using UnityEngine.UI;


public class Ovladani : MonoBehaviour {

	public float horizontal;
	public bool jet;
	public bool vystrel;

	public bool zabijLeveho;
	public bool zabijPraveho;
	float rychlostZataceni;
	float silaTrysek;


	public float palivo;
	public float velikostNadrze;
	public int pocetStrel;
	public Transform raketaPrefab;

	float prirustekRychlosti = 0.2f;

	float aktualniHorizontal;
	float aktualniVertical;
	float aktualniDepth;

	float aktualniZatoceniRotace;
	float aktualniZdvihRotace;

	bool openAnimovano;
	bool closeAnimovano;

	float zataceniKol = 0;
	public Transform leveKoloZataceni;
	public Transform praveKoloZataceni;
	public Transform leveKolo;
	public Transform praveKolo;
	public Transform leveKoloZadni;
	public Transform praveKoloZadni;

	public Transform centerOfMass;

	public float zrychlovani;
	public float zakladniRychlost;


	public bool jeNaAuteZombik;
	public float zivoty = 1;
	public Transform zombikNaAute;
	public Image progressZivoty;
	public Canvas canvasZivoty;



	public AktivujZvukTrysek zvukTrysek;

	public MeshFilter meshFilter;
	public Mesh meshRozbity;


	Core core;

	public bool radliceNaAute = true;
	public Rigidbody radliceRB;

	void Awake () {

		core = GameObject.FindWithTag("Engine").GetComponent<Core>();


		//  Nastavim rychlost zataceni a vystrelu.
		rychlostZataceni = 8;

		palivo = EncryptedPlayerPrefs.GetInt("palivo");
		// The starting fuel also becomes the tank capacity that fuel pickups are clamped to.
		velikostNadrze = palivo;
		pocetStrel = EncryptedPlayerPrefs.GetInt("pocetStrel");
		core.ingameui.labelRaketyPocet.text = pocetStrel.ToString();
		core.ingameui.labelRaketyPocetGamepad.text = pocetStrel.ToString();
		silaTrysek = EncryptedPlayerPrefs.GetInt("silaTrysek");


		//  Jestli zacinam s radlici na aute, tak ji zapnu.
		if(EncryptedPlayerPrefs.GetInt("radlice") == 1)
			radliceNaAute = true;
		else
			radliceNaAute = false;

		if(radliceNaAute)
			radliceRB.gameObject.SetActive(true);
		else
			radliceRB.gameObject.SetActive(false);
	}

	void Start()
	{
		// Rigidbody.centerOfMass is in local space, so the marker's world position is converted
		// into the car's local space.
		core.autoRB.centerOfMass = core.autoTR.InverseTransformPoint(centerOfMass.position);
	}

	void FixedUpdate()
	{
		if(!core.engine.konecHry)
		{
			// Skipped once the game is over, so explosion forces and gravity act on the now
			// non-kinematic body. Roll is half the yaw.
			core.autoRB.MovePosition(new Vector3(aktualniHorizontal,aktualniVertical,aktualniDepth));
			core.autoRB.MoveRotation(Quaternion.Euler(aktualniZdvihRotace,aktualniZatoceniRotace,aktualniZatoceniRotace*0.5f));	
		}

	}
	
	void PocitejZivoty()
	{
		if(jeNaAuteZombik && !core.engine.konecHry)
		{
			// While a zombie rides the car, the bar shows zivoty; otherwise zivoty regenerates at
			// 0.2 per second, for example from 0.5 to 1 in 2.5 s.
			progressZivoty.fillAmount = zivoty;
			canvasZivoty.enabled = true;
		}
		else
		{
			//  Life time pridavam pomaler nez ho odebiram. Jinak si zmenu na true krychlu a budu oblbovat system.
			if(zivoty <= 1)
			{
				zivoty += Time.deltaTime*0.2f;
				canvasZivoty.enabled = false;
			}
		}
			
	}

	void Update () {
		

		PocitejZivoty();

		if(palivo <= 0 || zivoty <= 0)
		{
			// Making the body non-kinematic hands the car over to physics for the crash.
			core.engine.konecHry = true;
			core.autoRB.isKinematic = false;
		}


		if(core.engine.konecHry)
		{
			// Pitch eases toward 1 and volume fades by 0.3 per second.
			core.autoAU.pitch = Mathf.Lerp(core.autoAU.pitch,1,Time.deltaTime);
			core.autoAU.volume -= Time.deltaTime*0.3f;

			jet = false;
			AnimujJednou(core.autoANIM,"Close",ref closeAnimovano);
		}
		else {

			if(KonfigurujJoysticky.klavesoveOvladani)
			{
				horizontal = Input.GetAxisRaw("Horizontal");
				jet = Input.GetButton("Jet");
				vystrel = Input.GetButtonDown("Fire");
			}
			else if(core.ingameui.rozlozeniTlacitek == IngameUI.RozlozeniTlacitek.BezZataceni)
			{
				// Tilt is scaled by 3.3, given a 0.05 dead zone and clamped to ±1, so a tilt of
				// 0.2 steers at 0.66. Under other layouts, horizontal, jet and vystrel are left
				// unchanged here.
				horizontal = Input.acceleration.x*3.3f;
				
				if(Mathf.Abs(horizontal) < 0.05f)
					horizontal = 0;
					
				horizontal = Mathf.Clamp(horizontal,-1,1);
			}
			
			// Full input moves the car 8 units per second sideways; the result is clamped to ±5
			// below.
			aktualniHorizontal += horizontal*rychlostZataceni*Time.deltaTime;
	
		
			//  Vykousnu jen jak se da, cimz se da simulovat zatoceni.	
			if(Mathf.Abs(horizontal) > 0.5f && aktualniHorizontal > -4 && aktualniHorizontal < 4)
				aktualniZatoceniRotace += horizontal*Time.deltaTime*80;
			else
				aktualniZatoceniRotace = Mathf.MoveTowards(aktualniZatoceniRotace,0,Time.deltaTime*40);

			//  Natacim knedlici.
			zataceniKol = Mathf.MoveTowards(zataceniKol,40*horizontal,Time.deltaTime*100);
			// The front wheels turn toward 40° times the input at 100° per second.
			leveKoloZataceni.eulerAngles = new Vector3(0,zataceniKol,0);
			praveKoloZataceni.eulerAngles = new Vector3(0,zataceniKol,0);
				
			
			aktualniHorizontal = Mathf.Clamp(aktualniHorizontal,-5f,5f);
			aktualniZatoceniRotace = Mathf.Clamp(aktualniZatoceniRotace,-10,10);
			

			//  Jestli letim, tak mam rychlost a uhel a vertikalu na vysku, jinak vse na 0.
			if(jet)
			{
				// The Open trigger fires once per jet press. Clearing closeAnimovano lets the next
				// release fire Close.
				AnimujJednou(core.autoANIM,"Open",ref openAnimovano);
				closeAnimovano = false;
				// Height rises by silaTrysek per second and is clamped to 0–3, so a strength of 6
				// reaches the top in 0.5 s. The nose pitches down until height exceeds 2.5, then
				// levels out.
				aktualniVertical += silaTrysek*Time.deltaTime;
				
				//  Narovnavani rotace.
				if(aktualniVertical > 2.5f)
					aktualniZdvihRotace = Mathf.Lerp(aktualniZdvihRotace,0,silaTrysek*Time.deltaTime*0.5f);
				else
					aktualniZdvihRotace -= silaTrysek*Time.deltaTime*20;
			}
			else 
			{
				// Close fires only if Open fired, so coasting without having jetted triggers
				// nothing.
				if(openAnimovano)
					AnimujJednou(core.autoANIM,"Close",ref closeAnimovano);

				openAnimovano = false;
				
				// The car falls at 6 units per second, pitching up until it drops below 0.5, and
				// then levels out.
				aktualniVertical = Mathf.MoveTowards(aktualniVertical,0,6*Time.deltaTime);
				
				//  Narovnavani rotace.
				if(aktualniVertical < 0.5f)
					aktualniZdvihRotace = Mathf.MoveTowards(aktualniZdvihRotace,0,silaTrysek*Time.deltaTime*10);
				else
					aktualniZdvihRotace += silaTrysek*Time.deltaTime*20;
			}


			aktualniVertical = Mathf.Clamp(aktualniVertical,0,3);
			aktualniZdvihRotace = Mathf.Clamp(aktualniZdvihRotace,-15,15);
		
	
			// The speed factor starts at 0.2 and grows by zrychlovani each second. Depth advances
			// by that factor times zakladniRychlost per second, and engine pitch is half the
			// factor.
			prirustekRychlosti += Time.deltaTime*zrychlovani;
			aktualniDepth += prirustekRychlosti*Time.deltaTime*zakladniRychlost;

			
			
			//  Strelba.
			if(vystrel)
			{
				VystrelRakety();
				vystrel = false;
			}
			
			//  Palivo.
			if(!jet)
				palivo -= Time.deltaTime*4;
			else
				palivo -= Time.deltaTime*16;
			
			
			//  Otaceni koleckama a zataceni.
			leveKolo.Rotate(Time.deltaTime*2000,0,0);
			praveKolo.Rotate(Time.deltaTime*2000,0,0);
			leveKoloZadni.Rotate(Time.deltaTime*2000,0,0);
			praveKoloZadni.Rotate(Time.deltaTime*2000,0,0);


			//  Zvuk.
			core.autoAU.pitch = prirustekRychlosti*0.5f;
		}		
	}
	
	
	void VystrelRakety()
	{
		//  Jestli mam strely tak vystrelim.			
		if(pocetStrel > 0 && Time.timeScale == 1)
		{
			// A pair of rockets spawns 1.2 units to each side and 1 unit up. The pair uses one
			// shot, and firing is blocked whenever timeScale is not exactly 1.
			Instantiate(raketaPrefab,core.autoTR.position+new Vector3(1.2f,1,0),Quaternion.identity);
			Instantiate(raketaPrefab,core.autoTR.position+new Vector3(-1.2f,1,0),Quaternion.identity);
			
			pocetStrel--;
			core.ingameui.labelRaketyPocet.text = pocetStrel.ToString();
			core.ingameui.labelRaketyPocetGamepad.text = pocetStrel.ToString();
		}
	}	


	/// <summary>
	/// Fires the trigger only while the flag is false and then latches it; the caller must clear
	/// the flag to allow another trigger.
	/// </summary>
	void AnimujJednou(Animator animator,string nazevAnimace,ref bool byloAnimovano )
	{
		//  Jestli byla animace animovana tak nebudu nic delat. Jestli ne, tak ji zmenim a budu vedet ze uz animovana byla.
		if(!byloAnimovano)
		{
			byloAnimovano = true;
			animator.SetTrigger(nazevAnimace);
		}
		
	}


}
