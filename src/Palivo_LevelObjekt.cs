/*
 * Places palivo objects 20 to 30 units apart with 2 units of clearance, re-rolling the spawn
 * chance between sanceNaVytvoreniMin and sanceNaVytvoreniMax each time, so some slots stay empty.
 */
using UnityEngine;

public class Palivo_LevelObjekt : LevelObjekt {

    private GenerovanyObjekt palivoObjekt;
    public float sanceNaVytvoreniMin;
    public float sanceNaVytvoreniMax = 1;
    public float zMin = 20;
    public float zMax = 30;
    
    void Start()
    {
        InitLevelObjekt();

        palivoObjekt = new GenerovanyObjekt(core.objektyZasobnik.palivo);
    }
    
    void Update()
    {
        if(TestujKdyGenerovatObjekt(palivoObjekt))
        {
            InicializujPosunObjektu(palivoObjekt);
            palivoObjekt.sanceNaVytvoreni = Random.Range(sanceNaVytvoreniMin, sanceNaVytvoreniMax);
            palivoObjekt.VytvorObjektMinVzdalenost(-5, 5, zMin, zMax, 2.0f);
        }
    }
}
