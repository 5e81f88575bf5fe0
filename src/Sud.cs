/*
 * Counts a barrel obstacle once and shows a splash when the player drives into it. Update adds to
 * core.engine.pocetSudu the first time prekazka.zapocitano turns true during play, and the local
 * flag keeps later frames from counting it again.
 */
using UnityEngine;

public class Sud : MonoBehaviour {

    Core core;

    public Prekazka prekazka;

    public GameObject splash;

    bool zapocitano;

    void Awake()
    {
        core = GameObject.FindWithTag("Engine").GetComponent<Core>();
    }

    void Update()
    {
        if(prekazka.zapocitano == true)
        {
            if(zapocitano==false && core.engine.konecHry == false)
            {
                zapocitano = true;
                core.engine.pocetSudu++;
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // The splash shows only before the obstacle is counted and while the game is running.
        if(prekazka.zapocitano == false)
        {
            if(collision.gameObject.tag == "Player" && core.engine.konecHry == false)
            {
                //jakysplash
                core.ingameui.StartCoroutine(core.ingameui.ZobrazSplash(core.ingameui.splasheZeSudu, 2));

                if (core.engine.nastaveniExtraCastice == true)
                {
                    splash.SetActive(true);
                }
            }
        }
    }

}
