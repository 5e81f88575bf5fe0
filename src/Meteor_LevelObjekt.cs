/*
 * Drops meteors toward the car. Whenever the base class allows a spawn, it sets a random spin and
 * a random start velocity, then places a meteor at height 20, between zMin and zMax beyond the
 * current view edge. The latest meteor's scale is then set each frame from velikostMeteoru, which
 * grows toward one target size picked at start.
 */
using UnityEngine;

public class Meteor_LevelObjekt : LevelObjekt {

    private GameObject instancovanyMeteor;
    private GenerovanyObjekt meteorObjekt;
    private float velikostMeteoru;
    private float cilovaVelikostMeteoru;
    public float sanceNaVytvoreni = 0.9f;
    public float zMin = 20;
        public float zMax = 40;
        public float xRychlostMin = -10;
        public float xRychlostMax = 10;
        public float yRychlostMin = -25;
        public float yRychlostMax = -15;
        public float zRychlostMin = -40;
        public float zRychlostMax = -80;
    
    void Start()
    {
        InitLevelObjekt();

        meteorObjekt = new GenerovanyObjekt(core.objektyZasobnik.meteory);
        meteorObjekt.poziceY = 20;
        meteorObjekt.poziceZ = 100;
        cilovaVelikostMeteoru = Random.Range(0.6f, 1.3f);
    }

    void Update()
    {
        if (TestujKdyGenerovatObjekt(meteorObjekt))
        {
            InicializujPosunObjektu(meteorObjekt);
            meteorObjekt.sanceNaVytvoreni = sanceNaVytvoreni;
            meteorObjekt.RotaceObjektu(Random.Range(-360, 360), Random.Range(-360, 360), Random.Range(-360, 360));
            // Resetting the cursor to the view edge on each spawn means the next check passes once
            // the car has moved as far as the random 20 to 40 offset.
            meteorObjekt.poziceZ = core.autoTR.position.z + core.engine.dohled;
            meteorObjekt.PocatecniRychlost(xRychlostMin, xRychlostMax, yRychlostMin, yRychlostMax, zRychlostMin, zRychlostMax);            
            instancovanyMeteor = meteorObjekt.VytvorObjekt(-5, 5, zMin, zMax);
        }

        if( instancovanyMeteor != null){
            // velikostMeteoru is shared and never reset, so once it reaches the target, later
            // meteors get that size at once.
            if(velikostMeteoru < cilovaVelikostMeteoru){
                velikostMeteoru += Time.deltaTime;
            }
            instancovanyMeteor.transform.localScale = new Vector3(velikostMeteoru, velikostMeteoru, velikostMeteoru);
        }
    }
}
