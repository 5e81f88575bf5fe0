/*
 * Serves as the base for level spawners. It finds the engine Core, decides each frame whether a
 * GenerovanyObjekt may spawn, and moves a spawner's Z cursor ahead once. Subclasses must call
 * InitLevelObjekt first, because the other methods read core.
 */
using UnityEngine;

public class LevelObjekt : MonoBehaviour {

    public float casHraniMin = 0.5f;
    public float casHraniMax;
    protected Core core;
    private bool initVzdalene;
    
    public void InitLevelObjekt()
    {
        core = GameObject.FindWithTag( "Engine" ).GetComponent<Core>();
    }

    public bool TestujKdyGenerovatObjekt( GenerovanyObjekt objekt )
    {
        return TestujKdyGenerovatObjekt( objekt, 1 );
    }
	
    public bool TestujKdyGenerovatObjekt( GenerovanyObjekt objekt, int nasobicDohledu )
    {
        // With the defaults (min 0.5, max 0), spawning is allowed at any time after 0.5; a max of
        // 0 leaves the window open-ended, and both values at 0 mean always.
        if( (core.engine.casHrani > casHraniMin && core.engine.casHrani < casHraniMax) ||
			(casHraniMin == 0 && casHraniMax == 0) ||
			(core.engine.casHrani > casHraniMin && casHraniMax == 0) )
        {
            if ( core.autoTR.position.z + core.engine.dohled * nasobicDohledu > objekt.poziceZ )
            {
                return true;
            }

            return false;
        }
        return false;
    }

    public void InicializujPosunObjektu(GenerovanyObjekt objekt1, GenerovanyObjekt objekt2)
    {
        // Runs once, and only when the start time is positive: the cursor is moved forward by the
        // car's Z plus the view distance, so spawning starts ahead of the car.
        if(!initVzdalene && casHraniMin > 0)
        {
            initVzdalene = true;
            objekt1.poziceZAditivne = core.autoTR.position.z + core.engine.dohled;
            objekt2.poziceZAditivne = core.autoTR.position.z + core.engine.dohled;
        }
    }

    public void InicializujPosunObjektu(GenerovanyObjekt objekt)
    {
        if (!initVzdalene && casHraniMin > 0)
        {
            initVzdalene = true;
            objekt.poziceZAditivne = core.autoTR.position.z + core.engine.dohled;
        }
    }
}
