using UnityEngine;

/// <summary>
/// Lays road panels 10 units apart ahead of the car, now and then swapping one for a panel with
/// fencing.
/// </summary>
public class Cesta_LevelObjekt : MonoBehaviour {

    /* Pletivo na straně */
    public bool pletivoStrana = true;
    public float pletivoStranaCasHraniMin;
    public float pletivoStranaCasHraniMax;
    /* Pletivo uprostřed */
    public bool pletivoCele = true;
    public float pletivoCeleCasHraniMin;
    public float pletivoCeleCasHraniMax;
    /* Obecné */
    public float pletivoSanceNaVytvoreni = 0.9f;
    public int pletivoZMin = 200;
    public int pletivoZMax = 300;

    private int jakCastoCesta;
    private GenerovanyObjekt cestaObjekt;
    private GenerovanyObjekt cestaPletivoStranaObjekt;
    private GenerovanyObjekt cestaPletivoCeleObjekt;
    private int pocitadloPanelyCesty;
    private Core core;
    
	void Start () {
        core = GameObject.FindWithTag( "Engine" ).GetComponent<Core>();

        cestaObjekt = new GenerovanyObjekt( core.objektyZasobnik.cesta );
        cestaPletivoStranaObjekt = new GenerovanyObjekt(core.objektyZasobnik.cestaPletivoStrany);
        cestaPletivoCeleObjekt = new GenerovanyObjekt(core.objektyZasobnik.cestaPletivoCele);

        // The first panel is placed at 0, so the running Z begins there.
        cestaObjekt.VytvorObjekt( 0, 0 );

        // Gap in panels before a fenced one, for example 200 to 300 gives 20 to 30 panels.
        jakCastoCesta = (int)( Random.Range( pletivoZMin, pletivoZMax ) * 0.1f );
    }
    
	void Update () {
        // Dokud je auto ve zkácené oblast, tak pokračuj, ale za předpokladu,
        // že tenhel level objekt nemá být právě teď deaktivován

        if ( core.autoTR.position.z + core.engine.dohled * 2 > cestaObjekt.poziceZ )
        {
            // Pokud se testovaly nějaké generování
            if ( !( ( pletivoStrana && VytvorCestuSDirou( cestaPletivoStranaObjekt, pletivoStranaCasHraniMin, pletivoStranaCasHraniMax ) ) ||
                ( pletivoCele && VytvorCestuSDirou( cestaPletivoCeleObjekt, pletivoCeleCasHraniMin, pletivoCeleCasHraniMax ) ) ) )
            {
                // A v žádném se nevrátilo true, vytvoř normální cestu
                VytvorNormalniCestu();
            }
        }
    }

    /// <summary>
    /// Returns true whenever the time window is open, even when it only laid a plain panel, so the
    /// caller skips its own plain panel.
    /// </summary>
    private bool VytvorCestuSDirou( GenerovanyObjekt objekt, float casHraniMin, float casHraniMax )
    {
        // Toto by se mělo samo o sobě generovat pouze v časech které jsou k tomu dány
        // zkontroluj jestli být na tomto levlu právě tenhle objekt nebo ne
        if ( ( core.engine.casHrani > casHraniMin && core.engine.casHrani < casHraniMax ) ||
            ( casHraniMin == 0 && casHraniMax == 0 ) ||
            ( core.engine.casHrani > casHraniMin && casHraniMax == 0 ) )
        {
            if ( Random.value < pletivoSanceNaVytvoreni && pocitadloPanelyCesty > jakCastoCesta )
            {
                jakCastoCesta = (int)( Random.Range( pletivoZMin, pletivoZMax ) * 0.1f );

                // The fenced panel is placed from the road's Z and the road then takes up the
                // fenced panel's Z, so both continue from the same point.
                objekt.poziceZ = cestaObjekt.poziceZ;
                objekt.VytvorObjekt( 0.0f, 10.0f );
                cestaObjekt.poziceZ = objekt.poziceZ;
                pocitadloPanelyCesty = 0;
                return true;
            }
            else
            {
                VytvorNormalniCestu();
                return true;
            }
        }
        return false;
    }

    private void VytvorNormalniCestu()
    {
        cestaObjekt.VytvorObjekt( 0.0f, 10.0f );
        pocitadloPanelyCesty++;
    }
}
