/*
 * Jet smoke: the object is disabled when extra particles are off; otherwise it emits 600 particles
 * per second while jet is held and the game is running, and none at other times.
 */
using UnityEngine;

public class TryskyDym : MonoBehaviour {

    Core core;

    ParticleSystem castice;

    void Awake()
    {
        core = GameObject.FindWithTag("Engine").GetComponent<Core>();
    }

    void Start ()
    {
	    castice = GetComponent<ParticleSystem>();

        if(core.engine.nastaveniExtraCastice == false)
        {
            gameObject.SetActive(false);
        }
	}
	
	void Update ()
    {
	    if(core.ovladani.jet==true && core.engine.konecHry == false)
        {
            castice.emissionRate = 600;
        }
        else
        {
            castice.emissionRate = 0;
        }
	}
}
