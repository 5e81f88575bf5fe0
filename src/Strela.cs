/*
 * Drives a rocket that flies forward with a random roll, explodes on the first obstacle it hits
 * and kills zombies in its path. Awake fetches the shared Core from the object tagged Engine
 * before Start reads its settings. On an obstacle hit the rocket hides itself, sets
 * core.nastaveniTrepani.silaTrepani from the obstacle's distance to the car, then ExplozeStrely
 * spawns an explosion and pushes and kills what lies within radiusExploze. Each rocket is
 * destroyed 10 seconds after Start, whether or not it has exploded.
 */
using UnityEngine;

public class Strela : MonoBehaviour {

    Core core;
    public GameObject kourZrakety;
    public GameObject raketa;
    public SphereCollider raketaCollider;

    private bool naraz;

    float rychlostRakety;
    float radiusExploze = 30;
    float toceniRakety;

    Transform tr;
    AudioSource au;

    void Awake()
    {
        core = GameObject.FindWithTag("Engine").GetComponent<Core>();
    }

    void Start()
    {
        tr = transform;
        au = GetComponent<AudioSource>();

        rychlostRakety = Random.Range(2.2f, 2.6f);

        // The random value only chooses the roll direction, which is collapsed to 1 or -1.
        toceniRakety = Random.Range(-1f, 1f);
        if (toceniRakety > 0)
        { toceniRakety = 1; }
        else
        { toceniRakety = -1; }

        Destroy(gameObject, 10);

        if (core.engine.nastaveniExtraCastice)
        {
            kourZrakety.SetActive(true);
        }
    }

	void FixedUpdate ()
    {
	    if(naraz==false)
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed step, and the factor 60 scales speed
            // as a per-frame amount at 60 steps per second: speed 2.4 with a 0.02 s step moves
            // 2.88 units and rolls 28.8 degrees per step.
            tr.Translate(0, 0, rychlostRakety * Time.deltaTime * 60);
            tr.Rotate(0, 0, toceniRakety * rychlostRakety * 10 * Time.deltaTime * 60);

            if(core.engine.nastaveniExtraCastice)
            {
                // Keeps the smoke object at the rocket's position while it flies.
                kourZrakety.transform.position = tr.position;
            }
        }
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.tag=="Prekazka")
        {
            // This stops the movement in FixedUpdate; the object itself stays until the 10-second
            // Destroy.
            naraz = true;

            raketa.SetActive(false);
            raketaCollider.enabled = false;
            au.enabled = false;

            // The value is positive when the obstacle is ahead of the car: 15 gives strength 3, 45
            // gives 2 and 80 gives 1, and any negative distance also gives 3.
            float rozdilDistanci = other.gameObject.transform.position.z - core.auto.transform.position.z;

            if(rozdilDistanci<20)
            {
                core.nastaveniTrepani.silaTrepani = 3;
            }
            else
            if (rozdilDistanci<60)
            {
                core.nastaveniTrepani.silaTrepani = 2;
            }
            else
            {
                core.nastaveniTrepani.silaTrepani = 1;
            }

            ExplozeStrely();
        }
        else
        if(other.tag=="Zombie")
        {
            other.GetComponent<Zombie>().ZabijZombika();
        }
    }

    void ExplozeStrely()
    {
        Instantiate(core.engine.VratNahodnyVybuch(), tr.position, Quaternion.identity);

        // The rocket's collider was disabled before this call, so it is not among the results.
        Collider[] blizkeObjekty = Physics.OverlapSphere(tr.position, radiusExploze);

        foreach (Collider blizkyObjekt in blizkeObjekty)
        {
            if(blizkyObjekt.tag=="Zombie")
            {
                Zombie zombieSkript = blizkyObjekt.GetComponent<Zombie>();

                // Killing first switches the zombie to ragdoll, so the explosion force then acts
                // on its body.
                zombieSkript.ZabijZombika();

                zombieSkript.ragdollObjekty[0].AddExplosionForce(20000,
                                                                 tr.position,
                                                                 radiusExploze,
                                                                 3);
            }
            else
            if(blizkyObjekt.tag=="Prekazka" && blizkyObjekt.rigidbody)
            {
                // Only obstacles with a Rigidbody are pushed and reported through
                // PrekazkaSestrelena.
                blizkyObjekt.rigidbody.AddExplosionForce(400000,
                                                        tr.position,
                                                        radiusExploze,
                                                        3);

                blizkyObjekt.GetComponent<Prekazka>().PrekazkaSestrelena();
            } else
            if (blizkyObjekt.tag == "ZombieRig")
            {
                // Jumping zombies are matched by their collider named Root and are killed only
                // while their ZombieSkakajici script is enabled.
                if (blizkyObjekt.name == "Root")
                {
                    if (blizkyObjekt.gameObject.GetComponent<ZombieSkakajici>().enabled == true)
                    {
                        blizkyObjekt.gameObject.GetComponent<ZombieSkakajici>().ZabijSkakajicihoZombika();
                    }
                }
            }
        }
    }

}
