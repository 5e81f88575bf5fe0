using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Unlock flags live in EncryptedPlayerPrefs under the upper-cased name. The ID and sound arrays
/// are read by the same index as achievmentyJmena.
/// </summary>
public class AchievmentyZasobnik : MonoBehaviour {
	[Header("obecne promenne")]
	public string[] achievmentyJmena;
	public string[] androidID; //id na googlu
	public string[] appleID; //id na appleID

	[Header("vypisovani na display")]
	public GameObject achievmentGameObject;
	public Text achievmentText;
	public Animator achievmentAnimator;
	public string achievmentAnimatorTrigger;

	private AudioSource au;
	public AudioClip zvukObecnyAchievmentu;
	public AudioClip[] zvukKonkretniAchievmentu;

	private List<bool> achievmentyStavy = new List<bool>();

	void Awake() {
		au = GetComponent<AudioSource>();
		if (achievmentGameObject != null) {achievmentGameObject.SetActive(false); }
	}

	void NactiStavyAchievmentu() {
		//zde pro vsechny achievmenty v PlayerPrefs najdu, jestli jsou tyto achievmenty jiz splneny a ukladam jejich stav do listu achievmentyStavy
		achievmentyStavy.Clear();
		for (int i = 0; i < achievmentyJmena.Length; i++) {
			// Only a stored value of exactly 1 counts as unlocked. Any other value, including a
			// missing key, leaves the entry false.
			if (EncryptedPlayerPrefs.GetInt(achievmentyJmena[i].ToUpper()) == 1) {achievmentyStavy.Add(true); print("Achievment " + achievmentyJmena[i] + " splnen drive"); }
			else {achievmentyStavy.Add(false); }
		}
	}

	/// <summary>
	/// States are reloaded on every call, so an achievement already saved is never saved or
	/// announced again.
	/// </summary>
	public void AchievmentSplnen(string jmeno) {
		//nyni v PlayerPrefs najdu achievment s timto nazvem a pokud nebyl splnen drive, tak ulozim PlayerPrefs s hodnotou 1

		NactiStavyAchievmentu();

		for (int i = 0; i < achievmentyJmena.Length; i++) {
			// The match ignores case, like the upper-cased storage key. Duplicate names in the
			// list would each be handled.
			if (jmeno.ToUpper() == achievmentyJmena[i].ToUpper()) {
				// An empty sound array means no specific sound. Otherwise it must be at least as
				// long as the name list.
				if (!achievmentyStavy[i]) {
					//achievment nebyl dosud splnen, polozka seznamu je tedy false, ukladam ho a hlasim, ze je tento achievment splnen
					if (zvukKonkretniAchievmentu.Length == 0)
						{UlozAchievment(jmeno, null);}
					else
						{UlozAchievment(jmeno, zvukKonkretniAchievmentu[i]);}
				}
				else { print ("Achievment " + jmeno + " byl jiz splnen drive, neukladam"); }
			}
		}
	}

	void UlozAchievment(string ach_Nazev, AudioClip _konkretniZvukAchievmentu) {
		EncryptedPlayerPrefs.SetInt(ach_Nazev.ToUpper(), 1);

		if (achievmentGameObject != null)
			achievmentGameObject.SetActive(true);
		if (achievmentText != null)
			achievmentText.text = ach_Nazev;
		if (achievmentAnimator != null)
			achievmentAnimator.SetTrigger(achievmentAnimatorTrigger);

		if (zvukObecnyAchievmentu != null)
			au.PlayOneShot(zvukObecnyAchievmentu);
		if (_konkretniZvukAchievmentu != null)
			au.PlayOneShot(_konkretniZvukAchievmentu);
		print ("Ukladam nove splneny achievment " + ach_Nazev.ToUpper());
	}

	public void PosliAchievmentyNaServer() {
		NactiStavyAchievmentu();

		StartCoroutine(PosliAchievmentyNaServerCekej());
	}

	IEnumerator PosliAchievmentyNaServerCekej() {
		// The states were read before this wait, so an unlock saved during it is not reported.
		yield return new WaitForSeconds(0.5f);

		for (int i = 0; i < achievmentyJmena.Length; i++) {
			if (achievmentyStavy[i]) {
				print("Posilam achievment na server: " + achievmentyJmena[i]);

				// An empty appleID array passes null, which skips the iPhone branch. androidID
				// must always cover every name.
				if (appleID.Length == 0) {PosliAchievmentNaServer(null, androidID[i]); }
				else  {PosliAchievmentNaServer(appleID[i], androidID[i]);}
			}
		}
	}

	void PosliAchievmentNaServer(string idAchApple, string idAchAndroid) {
		//podle zarizeni a jmena achievmentu posilam na server a ma to zafungovat
		if (idAchApple != null && Application.platform == RuntimePlatform.IPhonePlayer) {
			// Always reports 100 percent, so an achievement is either done or not sent. Other
			// platforms send nothing.
			Social.ReportProgress(idAchApple, 100.0f, (bool success) => { 
				Debug.Log (success ? "Achievment " + idAchApple + " Apple poslan" : "Achievment Apple chyba");
			});
		}
		else if (Application.platform == RuntimePlatform.Android) {
			Social.ReportProgress(idAchAndroid, 100.0f, (bool success) => { 
				Debug.Log (success ? "Achievment " + idAchAndroid + " Android poslan" : "Achievment Android chyba");
			});
		}
	}

}
