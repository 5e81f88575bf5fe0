/*
 * Runs the survival mode's in-game display: mission progress from play time, the best-score check,
 * a one-time record marker object and a score label refreshed every half second. The displayed
 * score is score plus twice the whole units of casHrani.
 */
using UnityEngine;

public class SurviveNastaveni : MonoBehaviour {

    Core core;

    GenerovanyObjekt rekordNapisObjekt;
    bool rekordZobrazen;

    /// <summary>
    /// This value fills the progress bar: a casHrani of 50 out of 100 gives 0.5.
    /// </summary>
    public float casKonceHry = 100;

    void Start () {
	    core = GameObject.FindWithTag("Engine").GetComponent<Core>();

        rekordNapisObjekt = new GenerovanyObjekt(core.objektyZasobnik.rekordNapis);

        InvokeRepeating("AktualizujPopisekVlevo", 0, 0.5f);
    }

    void Update ()
    {
	    core.ingameui.imageMissionProgress.fillAmount = core.engine.casHrani/casKonceHry;

        //ROVNE new Best score

        if(core.engine.score + (int)core.engine.casHrani*2>core.engine.nejlepsiScore)
        {
            // The cast truncates before doubling, so score 40 with casHrani 12.7 gives 40 + 24 =
            // 64; once set, padlRekod is not cleared here.
            core.engine.padlRekod = true;
        }

        //zavedani rekordove cary, pte kdyz muze existovat predchozi rekord

        if (rekordZobrazen==false && core.engine.padlRekod==true && core.engine.nejlepsiScore!=0)
        {
            // The marker needs a previous non-zero best score and is placed core.engine.dohled
            // ahead of the car in z.
            rekordNapisObjekt.VytvorObjekt(0,core.autoTR.position.z+core.engine.dohled);

            rekordZobrazen = true;
        }
    }

    void AktualizujPopisekVlevo()
    {
        // With no best score yet, the first line is empty and only the score line remains.
        if (core.engine.nejlepsiScore == 0)
        {
            core.ingameui.textIngame.text = string.Empty;
        }
        else
        {
            if (core.engine.padlRekod == false)
            {
                core.ingameui.textIngame.text = "<color=#9999>BEST SCORE </color>" + core.engine.nejlepsiScore;
            }
            else
            {
                core.ingameui.textIngame.text = "!!! NEW BEST SCORE !!!";
            }
        }

        core.ingameui.textIngame.text = core.ingameui.textIngame.text 
                                          + "\n<color=#9999>SCORE </color>"
                                          + (core.engine.score+(int)core.engine.casHrani*2).ToString()
                                          + " <color=#9999> +" + core.engine.posledniBody + "</color>";
    }

}
