/*
 * Exhaust particles are disabled without extra particles and fade once palivo reaches zero:
 * emission drops by 60 per second, so a rate of 120 reaches zero in 2 seconds.
 */
using UnityEngine;

public class VyfukovePlyny : MonoBehaviour {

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
	    if(core.ovladani.palivo<=0)
        {
            castice.emissionRate = castice.emissionRate-(60*Time.deltaTime);
        }
	}
}
