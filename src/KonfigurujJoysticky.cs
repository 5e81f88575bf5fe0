using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Konfiguruje joysticky v UI
/// </summary>
public class KonfigurujJoysticky:MonoBehaviour 
{
//promenne
public bool debugVynutGamepad; //pouzije GAMEPAD k ovladani, pokud nebudou neaktivni UI content
public bool vypniHoverProDesktop; //zapne mysi hover (OnPointEnter) na desktopovych platformach
public bool klavesoveOvladaniProDesktop; //zapne klavesove ovladani pro desktopove platformy
public StandaloneInputModule inputModul;
public bool najdiSelectable; //najde vsechny schovane Selectable komponenty a prida jim dopady dlaUI
public Selectable[] schovaneSelectable;
public static bool gamepad; //jestli byl na telefonu nalezen gamepad
public static bool shield; //jestli byl na telefonu nalezen NVIDIA shield
public static bool klavesoveOvladani; //byl pouzit gamepad pro ovladani menu nebo shield
public static bool dotykoveOvladani; //byl pouzit dotyk pro ovladani menu, jinak gamepad nebo shield

public GameObject dotykovyPanel;
public GameObject klavesovyPanel;
public static bool init = false; //pokud inicailizace uz bezela

//funkce
void Awake()
{
	if(debugVynutGamepad == true)
	{
		gamepad = true;
	}
	if(vypniHoverProDesktop == true)
	{
		// Desktop and editor checks; on any other platform the flag is cleared so mobile keeps its
		// behaviour.
		if(Application.platform == RuntimePlatform.WindowsEditor
		|| Application.platform == RuntimePlatform.OSXEditor
		|| Application.platform == RuntimePlatform.WindowsWebPlayer
		|| Application.platform == RuntimePlatform.OSXWebPlayer
		|| Application.platform == RuntimePlatform.WindowsPlayer
		|| Application.platform == RuntimePlatform.OSXPlayer
		|| Application.platform == RuntimePlatform.LinuxPlayer)
		{
			vypniHoverProDesktop = true;
		}
		else
		{
			vypniHoverProDesktop = false;
		}
	}
	if(klavesoveOvladaniProDesktop == true)
	{
		if(Application.platform == RuntimePlatform.WindowsEditor
		|| Application.platform == RuntimePlatform.OSXEditor
		|| Application.platform == RuntimePlatform.WindowsWebPlayer
		|| Application.platform == RuntimePlatform.OSXWebPlayer
		|| Application.platform == RuntimePlatform.WindowsPlayer
		|| Application.platform == RuntimePlatform.OSXPlayer
		|| Application.platform == RuntimePlatform.LinuxPlayer)
		{
			klavesoveOvladaniProDesktop = true;
		}
		else
		{
			klavesoveOvladaniProDesktop = false;
		}
	}
	
	// Static across scenes: joysticks are detected on the first load only, and the result carries
	// on to later scenes.
	if(init == false) //hodnota je static, nutne pouzit jen jednou
	{
		init = true;
		NalezeniJoysticku();
	}
	
	NastaveniKomponent();
	
	//nastaveni vstupu pro klavesove a dotykove ovladani
	if(klavesoveOvladani == true || klavesoveOvladaniProDesktop == true) //odemkne klavesovy panel UI
	{
		inputModul.allowActivationOnMobileDevice = true;
		if(dotykovyPanel != null) //vypne dotykovy panel perifernich joysticku
		{
			dotykovyPanel.SetActive(false);
		}
		if(klavesovyPanel != null) //zapne klavesove tlacitkovy panel
		{
			klavesovyPanel.SetActive(true);
		}
		print("Zapinam klavesove ovladani");
	}
	else //jinak dotykove ovladani
	{
		inputModul.allowActivationOnMobileDevice = false;
		if(dotykovyPanel != null) //zapne dotykovy panel perifernich joysticku
		{
			dotykovyPanel.SetActive(true);
		}
		if(klavesovyPanel != null) //vypne klavesovy panel tlacitek
		{
			klavesovyPanel.SetActive(false);
		}
		print("Zapinam dotykove ovladani");
	}
}
	
///<summary>
///pokud se na zarizeni nachazi perfierni joysticky, taky se nastavi jinak UI
///</summary>
void NalezeniJoysticku()
{
	string[] joystickNames = Input.GetJoystickNames();
	
	foreach(string item in joystickNames)
	{
		// A name with this text counts as the Shield controller; any other name sets gamepad. An
		// empty entry is a controller that was unplugged.
		if(item.Contains("NVIDIA Corporation NVIDIA Controller v01."))
		{
			shield = true;
			print("nVidia Shield nalezen");
		}
		else if(item != "")
		{
			gamepad = true;
			print("Obecny joystick nalezen");
		}
	}
	
	// With no joystick found, touch becomes the starting control mode.
	if(shield == true || gamepad == true)
	{
		klavesoveOvladani = true;
	}
	else
	{
		dotykoveOvladani = true;
	}
}

///<summary>
///kontroluje, jestli prave stisknute klavesy odpovidaji klavesovemu ovladani
///</summary>
public void KlavesoveDotykoveOvladani()
{
	if(klavesoveOvladani == false)
	{
		// A full push on the horizontal axis, Jet held, or Fire pressed switches to key or gamepad
		// control.
		if(Mathf.Abs(Input.GetAxisRaw("Horizontal")) == 1f) //pokud stiskeny axis na jakoukoliv stranu je 1f nebo -1f
		{
			klavesoveOvladani = true; //klavesove ovladani je zaple
			inputModul.allowActivationOnMobileDevice = true; //povoleni, aby eventsystem chytal vstupy z jakehokoliv joysticku
			dotykoveOvladani = false; //aby se kontrolovalo dotykove ovladani
			if(dotykovyPanel != null)
			{
				dotykovyPanel.SetActive(false);
			}
			if(klavesovyPanel != null)
			{
				klavesovyPanel.SetActive(true);
			}
			print("Prepinam na klavesove ovladani");
			return;
		}
		else if(Input.GetButton("Jet"))
		{
			klavesoveOvladani = true;
			inputModul.allowActivationOnMobileDevice = true;
			dotykoveOvladani = false; //aby se kontrolovalo dotykove ovladani
			if(dotykovyPanel != null)
			{
				dotykovyPanel.SetActive(false);
			}
			if(klavesovyPanel != null)
			{
				klavesovyPanel.SetActive(true);
			}
			print("Prepinam na klavesove ovladani");
			return;
		}
		else if(Input.GetButtonDown("Fire"))
		{
			klavesoveOvladani = true;
			inputModul.allowActivationOnMobileDevice = true;
			dotykoveOvladani = false; //aby se kontrolovalo dotykove ovladani
			if(dotykovyPanel != null)
			{
				dotykovyPanel.SetActive(false);
			}
			if(klavesovyPanel != null)
			{
				klavesovyPanel.SetActive(true);
			}
			print("Prepinam na klavesove ovladani");
			return;
		}
	}
	// Any touch switches back to touch control, so the two modes can swap as often as needed.
	if(dotykoveOvladani == false)
	{
		if(Input.touchCount > 0) //pokud na displeji je jakykoliv dotyk
		{
			dotykoveOvladani = true;
			inputModul.allowActivationOnMobileDevice = false;
			klavesoveOvladani = false; //aby se kontrolovalo klavesove ovladani
			if(dotykovyPanel != null)
			{
				dotykovyPanel.SetActive(true);
			}
			if(klavesovyPanel != null)
			{
				klavesovyPanel.SetActive(false);
			}
			print("Prepinam na dotykove ovladani");
		}
	}
}
	
///<summary>
///pokud shield, gamepad nebo debugVynutGamepad je aktivni,
///selectable komponenty budou upravosány nativním gamepadem,
///v opačném případě (desktop) komponenty se nebudou zvýrazňovat
///pokud se pouzijí myší, jinak při prvním spuštěni s myší objekt zůstane zvýraznen
///tyto komponenty mohou také být zčásti upraven prostřednictvím hover při pointer enter
///na mobilních zarízeních je vždy na false
///</summary>
void NastaveniKomponent()
{
	//najde vsechny schovane komponenty a zapne je
	if(najdiSelectable == true)
	{
		Selectable[] find = FindObjectsOfType(typeof(Selectable)) as Selectable[];
		
		KomponentyBezGamepadu(find);
	}
	
	//selectable komponenty, ktere byly nastaveny rucne
	if(schovaneSelectable.Length > 0)
	{
		KomponentyBezGamepadu(schovaneSelectable);
	}
}

void KomponentyBezGamepadu(Selectable[] komponenta)
{
	foreach(Selectable jednaKomponenta in komponenta)
	{
		//pokud nejaky gamepad je active, animace zustane jako default, jinak se vypne
		if((shield == false && gamepad == false) || vypniHoverProDesktop == true)
		{
  			SpriteState ss = jednaKomponenta.spriteState;
		    ss.highlightedSprite = null;
		    jednaKomponenta.spriteState = ss;
		    ColorBlock cb = jednaKomponenta.colors;
		    cb.highlightedColor = cb.normalColor;
		    jednaKomponenta.colors = cb;
		}
	}
}
}
