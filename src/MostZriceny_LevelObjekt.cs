/*
 * Places one mostZriceny object at x 0, 300 to 350 units past the Z cursor, whenever the base
 * class allows a spawn, retrying for a spot with 10 units of clearance.
 */
using UnityEngine;

public class MostZriceny_LevelObjekt : LevelObjekt {

    private GenerovanyObjekt mostZricenyObjekt;
    
    public float zMin = 300;
    public float zMax = 350;
    
    void Start()
    {
        InitLevelObjekt();

        mostZricenyObjekt = new GenerovanyObjekt(core.objektyZasobnik.mostZriceny);
    }
    
    void Update()
    {
        if(TestujKdyGenerovatObjekt(mostZricenyObjekt))
        {
            InicializujPosunObjektu(mostZricenyObjekt);
            mostZricenyObjekt.VytvorObjektMinVzdalenost(zMin, zMax, 10.0f);
        }
    }
}
