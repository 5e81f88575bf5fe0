/*
 * Button handlers: re-firing a button's click, storing the chosen layout in PlayerPrefs, and
 * showing a Chartboost rewarded video at a game-over or menu location.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;

public class ButtonEventy : MonoBehaviour {
	/// <summary>
	/// Static, so it outlasts scene loads.
	/// </summary>
	public static bool zobrazenoPoGameOveruCB = false;

	public void VolejFunkciTlacitka(Button tlacitko) {
		tlacitko.onClick.Invoke();
	}

	public void NastavOvladaniRozlozeni(int rozlozeni) {
		PlayerPrefs.SetInt("rozlozeniTlacitek", rozlozeni);
	}
		
	public void VideoOdmena(bool zobrazenoPoGameOveru) {
		zobrazenoPoGameOveruCB = zobrazenoPoGameOveru;
		//jina reklama se nezobrazuje
		if (!Chartboost.isImpressionVisible()) {
			if (zobrazenoPoGameOveru) {Chartboost.showRewardedVideo(CBLocation.GameOver);}
			else {Chartboost.showRewardedVideo(CBLocation.MainMenu);}
		}
	}
}
