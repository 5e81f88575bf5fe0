using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GooglePlayGames;

public class GPlay_moje : MonoBehaviour {
	/// <summary>
	/// The three arrays are read by the same index. promennaSkore and maximalniSkore must be at
	/// least as long as idTabulkySkore.
	/// </summary>
	public string[] idTabulkySkore = new string[]{"id tabulky"};
	public string[] promennaSkore = new string[]{"promenna EncryptedPlayerPrefs"};
	public int[] maximalniSkore = new int[]{10000};

	/// <summary>
	/// Static, so sign-in state survives scene loads. Nothing here resets prihlaseniSelhalo, so
	/// after one failure Awake stops signing in automatically.
	/// </summary>
	public static bool prihlasen = false; //staticke promenene se nemeni pri loadu dalsi sceny, proto jsem je zde pouzil
	public static bool prihlaseniSelhalo; //pokud prihlaseni selhalo, nebudu prihlasovat pri loadu dalsi sceny
	bool skorePoslano;

	void Awake () {
		//anonymni metody nejdou pouzit s coroutinama, kud jsem na tohle narazil
		//http://answers.unity3d.com/questions/733124/c-anonymous-delegate-with-coroutine-needs-reporter.html

		//pokud uz je jednou prihlaseno a hrac nezmenil nastaveni, dalsi prihlaseni uz nemusi probehnout
		//http://forum.unity3d.com/threads/guide-google-play-game-services-v0-9-35-unity-took-me-two-days-because-this-so.256620/
		if (Application.platform == RuntimePlatform.Android && Application.internetReachability != NetworkReachability.NotReachable) {
			if (!prihlaseniSelhalo) {
				if (!prihlasen) {
					// Auto sign-in runs only after an earlier sign-in succeeded and stored this
					// flag.
					if (PlayerPrefs.GetInt("autologinGPlus") == 1)//autologin je zapnuty
						{PrihlasDoGPlus();
						StartCoroutine(PosliSkore());
						print ("Automaticke prihlaseni");}
				}
				else {
					StartCoroutine(PosliSkore());
					print("Jiz jsem prihlasen, posilam jenom skore");
				}
			}
		}
	}

	public void PrihlasDoGPlus() {
		// The result arrives later, so callers poll prihlasen instead of waiting on this call.
		Social.localUser.Authenticate((bool success) => {prihlasen = success; if (prihlasen) {PlayerPrefs.SetInt("autologinGPlus", 1);  print ("Prihlaseni hotovo"); }
			else {prihlaseniSelhalo = true; print("Prihlaseni se nezdarilo");} });
	}

	IEnumerator PosliSkore() {
		//dokud se neprihlasim na platformu, tak sem necham cekat!
		int pocetPokusu = 0;
		// Polls every 0.5 s up to 40 times, so it gives up after about 20 seconds.
		while (!prihlasen) {
			pocetPokusu++;
			yield return new WaitForSeconds(0.5f);
			if (pocetPokusu >= 40) {print ("Nemohl jsem se dlouho prihlasit, prerusuji ..."); yield break; }
		}
		// skorePoslano belongs to this instance and is set only by a report callback. Calls made
		// before any callback returns send again.
		if (!skorePoslano) {
			//prochazim jednotlive tabulky a skore
			for (int i = 0; i < idTabulkySkore.Length; i++) {
				//ulozim si aktualni skore z tabulky
				int nejlepsiSkore = EncryptedPlayerPrefs.GetInt(promennaSkore[i]);
				//pokud skore neni 0, tak tomuto i pokracuji dale a zkusim skore aktualizovat
				if (nejlepsiSkore != 0) {
					//pokud nemam maximalni skore pro tuto tabulku, nebo je nejlepsi skore mensi, tak pokracuji dal a poslu ho na server
					if (nejlepsiSkore <= maximalniSkore[i] || maximalniSkore[i] == 0) {
						Social.ReportScore(nejlepsiSkore, idTabulkySkore[i], (bool success) => {
							// Each table's callback overwrites the flag, so the last one to answer
							// decides it.
							skorePoslano = success; Debug.Log (success ? "Skore poslano" : "Skore nebylo poslano");
						});
					}
				}
			}//prochazim vsechny tabulky
			print ("Posilam skore");
		}
		else {print("Skore jiz bylo poslano, vynechavam");}
	}

	public void ZobrazGooglePlaySkore(int indexTabulky) {StartCoroutine(ZobrazGooglePlayCekej("skore", indexTabulky));}
	public void ZobrazGooglePlaySkoreVsechna() {StartCoroutine(ZobrazGooglePlayCekej("skoreVsechna", 0));}
	public void ZobrazGooglePlayAchievmenty() {StartCoroutine(ZobrazGooglePlayCekej("achievmenty", 0));}

	IEnumerator ZobrazGooglePlayCekej(string typTabulky, int indexTabulky) {
		// Calling this after a failed sign-in retries it.
		if (!prihlasen) {PrihlasDoGPlus(); print ("Nebylo prihlaseno, prihlasuji");}

		//dokud se neprihlasim na platformu, tak sem necham cekat!
		int pocetPokusu = 0;
		while (!prihlasen) {
			pocetPokusu++;
			yield return new WaitForSeconds(0.5f);
			if (pocetPokusu >= 40) {print ("Nemohl jsem se dlouho prihlasit, prerusuji ..."); yield break; }
		}

		// Pending scores go out after every successful sign-in from these UI calls.
		StartCoroutine(PosliSkore());

		switch (typTabulky) {
		case "skore":
			PlayGamesPlatform.Instance.ShowLeaderboardUI(idTabulkySkore[indexTabulky]);
			print ("Zobrazuji skore");
			break;
		case "skoreVsechna":
			Social.ShowLeaderboardUI();
			print ("Zobrazuji vsechna skore");
			break;
		case "achievmenty":
			Social.ShowAchievementsUI();
			print ("Zobrazuji ach");
			break;
		}
	}


}
