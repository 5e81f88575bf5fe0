/*
 * Controls one zombie: how it starts, when it is removed, and the single kill that turns it into a
 * scored ragdoll. Start plays a random zombieNormal clip and picks a random material. It then
 * starts a jumping attack handled by ZombieSkakajici, a walk that stops on contact with scenery,
 * or a random dance. Contact with the player or with the Prekazka, ZombieRig or Radlice tags, and
 * explosions from Strela, all go through ZabijZombika, which the zapocitano flag lets run only
 * once.
 */
using UnityEngine;

public class Zombie : MonoBehaviour {

    Core core;

    /// <summary>
    /// Set by the first ZabijZombika call; ZombieSkakajici stops its drain once this is true.
    /// </summary>
    public bool zapocitano;
    public int pocetBodu;

    public enum TypZombika
    {
        Chodici,
        Parici
    }

    public TypZombika typZombika;

    public bool zombieUtoci;

    public GameObject krev;
    public ParticleSystem krevCastice;

    public AudioClip[] zombieNormal;
    public AudioClip[] zombieSmrt;
    public AudioClip[] zombieNaraz;
    public AudioClip[] zombieBouchani;

    public Rigidbody[] ragdollObjekty; //na kterou Rigidbody se budu dotazovat, kde je Trabi, abych mohl zombika smazat
    public Collider[] ragdollCollidery; //ragdoll collidery some navazano na skript Ragdoll Prepinac

    public CapsuleCollider triggerChodiciho;
    public CapsuleCollider triggerSkakajiciho;
    public ZombieSkakajici skriptSkakajiciho;

    public AudioSource au;
    public Animator zombieAnimator;
    public Transform tr;

    public Material[] zombieMaterial;
    public SkinnedMeshRenderer[] mesh;

    public Transform kolizeSobjektem; //trigger, ktery slouzi k zastaveni v animaci, protoze se larpuri s necim ze scene

    bool zombikZastaven;

    public RagdollPrepinac ragdollPrepinac;
    public RagdollTrhani ragdollTrhani;

    void Awake()
    {
        core = GameObject.FindWithTag("Engine").GetComponent<Core>();
    }

    void Start ()
    {
        au.clip = zombieNormal[Random.Range(0, zombieNormal.Length)];
        au.Play();

        // Every 2 seconds, checks whether the car has gone far enough past this zombie to delete
        // it.
        InvokeRepeating("SmazZombika", 2, 2);

        Material barvaZombika = zombieMaterial[Random.Range(0, zombieMaterial.Length)];


        // Three renderers get the same random material, so mesh needs at least three entries.
        mesh[0].material = barvaZombika;
        mesh[1].material = barvaZombika;
        mesh[2].material = barvaZombika;


        if(zombieUtoci==true)
        {
            // AlwaysAnimate keeps the jump playing even when the zombie is off screen.
            zombieAnimator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
            zombieAnimator.SetTrigger("Skok");

            triggerSkakajiciho.enabled = true;
            skriptSkakajiciho.enabled = true;

        }
        else
        {
            switch (typZombika)
            {
                case TypZombika.Chodici:

                    zombieAnimator.SetTrigger("Chuze");
                    triggerChodiciho.enabled = true;

                    InvokeRepeating("TestKolizeSObjektem", 0.5f, 0.5f);

                    break;

                case TypZombika.Parici:
                    // Random.Range with ints excludes 5, so the state is one of Zombie_Tanci_1 to
                    // Zombie_Tanci_4.
                    string jakaAnimace = "Zombie_Tanci_" + Random.Range(1, 5).ToString();

                    zombieAnimator.Play(jakaAnimace, 0, 0);
                    triggerChodiciho.enabled = true;

                    break;
            }
        }
    }

    void TestKolizeSObjektem()
    {
        if (zombikZastaven == false)
        {
            // Any collider within 0.5 units of kolizeSobjektem triggers the stop, and the stop
            // happens only once.
            if (Physics.CheckSphere(kolizeSobjektem.position, 0.5f))
            {
                zombieAnimator.SetTrigger("Zastaveni"); //uz stal, predtim jeste chodil

                zombikZastaven = true;

                print("Zastavuji zombika");
            }
        }
    }

    public void ZvukRana()
    {
        au.PlayOneShot(zombieBouchani[Random.Range(0, zombieBouchani.Length)],0.3f);
    }

    void SmazZombika()
    {
        // The zombie is deleted once the car is more than 30 units beyond the first ragdoll body
        // in z: a car at 130 with the body at 99 qualifies.
        if(core.autoTR.position.z > ragdollObjekty[0].position.z+30)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag=="Player")
        {
            // A splash appears on about 1 in 20 player hits, and only for a zombie that is still
            // alive while the game runs.
            if (zapocitano == false && core.engine.konecHry==false)
            {
                //zobraz ijakysplash
                if (Random.value >= 0.95f)
                {
                    core.ingameui.StartCoroutine(core.ingameui.ZobrazSplash(core.ingameui.splashe, 1));
                }
            }

            ZabijZombika();
        }
        else
        if(other.tag=="Prekazka")
        {
            ZabijZombika();
        }
        else
        if(other.tag=="ZombieRig")
        {
            ZabijZombika();
        }
        else
        if(other.tag=="Radlice")
        {
            ZabijZombika();
        }
    }

    public void ZabijZombika()
    {
        // This guard makes repeated calls from triggers, explosions or ZombieSkakajici do nothing
        // after the first.
        if (zapocitano == false)
        {
            zapocitano = true;

            ragdollPrepinac.Ragdoll(true);
            ragdollTrhani.TrhejPostavu();

            zombieAnimator.enabled = false;


            // Points and the floating +N text count only while the game is not over.
            if (core.engine.konecHry == false)
            {
                core.engine.pocetMozku++;
                core.engine.score += pocetBodu;
                core.engine.posledniBody = pocetBodu;
                ((Transform)Instantiate(core.engine.skorePrefab, tr.position, Quaternion.identity)).GetComponent<TextMesh>().text = "+" + pocetBodu;
            }

            if (core.engine.nastaveniExtraCastice == true)
            {
                krev.SetActive(true);
                // The integer range gives a rate from 800 to 999.
                krevCastice.emissionRate = Random.Range(800, 1000);
            }



            au.PlayOneShot(zombieSmrt[Random.Range(0, zombieSmrt.Length)]);

            // The impact sound is optional, so an empty zombieNaraz is skipped.
            if (zombieNaraz.Length > 0)
            {
                au.PlayOneShot(zombieNaraz[Random.Range(0, zombieNaraz.Length)] );
            }
        }
    }
}
