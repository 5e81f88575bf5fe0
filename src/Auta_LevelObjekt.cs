/*
 * Whenever the play-time window and view-distance check in LevelObjekt pass, tries to place one
 * auta object 40 to 60 units past the Z cursor, with x from -5 to 5, a random yaw and 4 units of
 * clearance.
 */
using UnityEngine;

public class Auta_LevelObjekt : LevelObjekt {

    private GenerovanyObjekt autaObjekt;
    public float sanceNaVytvoreni = 0.7f;
    public float zMin = 40;
    public float zMax = 60;
    
    void Start()
    {
        InitLevelObjekt();

        autaObjekt = new GenerovanyObjekt(core.objektyZasobnik.auta);
    }

    void Update()
    {
        if(TestujKdyGenerovatObjekt(autaObjekt))
        {
            InicializujPosunObjektu(autaObjekt);

            autaObjekt.sanceNaVytvoreni = sanceNaVytvoreni;
            autaObjekt.RotaceObjektu(0, Random.Range(-180f, 180f), 0);

            autaObjekt.VytvorObjektMinVzdalenost(-5, 5, zMin, zMax, 4.0f);
        }
    }
}
