/*
 * Handles a jumping zombie attack: after a one-second grace period, it drains core.ovladani.zivoty
 * every frame until the zombie is killed. The side, set in Start from the sign of the rotation's y
 * component, decides which button image appears and which button or request kills it. Holding jet
 * for more than one continuous second, or hitting an obstacle, also kills it.
 */
using UnityEngine;

public class ZombieSkakajici : MonoBehaviour {

    Core core;

    public Zombie zombie;

    public Transform zombieTR;

    /// <summary>
    /// This is the life drained per second: 0.1 removes one unit of zivoty every 10 seconds.
    /// </summary>
    public float kolikUbiraZombik=0.1f;

    float pocitadloVeVzduchu;
    float pocitadloZaJakDlouhoUbirat;

    public bool skocilZleva;

    void Awake()
    {
        core = GameObject.FindWithTag("Engine").GetComponent<Core>();
    }

    void Start ()
    {
       if(zombieTR.rotation.y>0)
        {
            skocilZleva = true;
        }
        else
        {
            skocilZleva = false;
        }
	}

	void Update ()
    {
        if (zombie.zapocitano == false)
        {
            pocitadloZaJakDlouhoUbirat += Time.deltaTime;

            // Nothing happens during the first second; after that, this block runs every frame
            // until zombie.zapocitano turns true.
            if (pocitadloZaJakDlouhoUbirat > 1)
            {
                core.ovladani.zivoty -= Time.deltaTime * kolikUbiraZombik;
                core.ovladani.jeNaAuteZombik = true;

                if (skocilZleva == true)
                {
                    core.ingameui.buttonLevyZombieImage.enabled = true;
                }
                else
                {
                    core.ingameui.buttonPravyZombieImage.enabled = true;
                }

                if (Input.GetButtonDown("Zombie Levy") || core.ovladani.zabijLeveho == true)
                {
                    if (skocilZleva == true)
                    {
                        ZabijSkakajicihoZombika();
                    }
                }

                if (Input.GetButtonDown("Zombie Pravy") || core.ovladani.zabijPraveho == true)
                {
                    if (skocilZleva == false)
                    {
                        ZabijSkakajicihoZombika();
                    }
                }

                // pocitadloVeVzduchu only grows after the grace second and resets whenever jet is
                // released, so the hold must be unbroken.
                if (core.ovladani.jet == true)
                {
                    pocitadloVeVzduchu += Time.deltaTime;

                    if (pocitadloVeVzduchu > 1)
                    {
                        ZabijSkakajicihoZombika();
                    }
                }
                else
                {
                    pocitadloVeVzduchu = 0;
                }
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag=="Prekazka")
        {
            ZabijSkakajicihoZombika();
        }
    }

    public void ZabijSkakajicihoZombika()
    {
        zombie.ZabijZombika();
        // Clearing this side's kill request keeps it from instantly killing the next zombie that
        // lands on the same side.
        core.ovladani.jeNaAuteZombik = false;

        if (skocilZleva == true)
        {
            core.ingameui.buttonLevyZombieImage.enabled = false;
            core.ovladani.zabijLeveho = false;
        }
        else
        {
            core.ingameui.buttonPravyZombieImage.enabled = false;
            core.ovladani.zabijPraveho = false;
        }
    }
}
