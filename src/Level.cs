/*
 * Applies one level's look and pacing at start: skybox, camera background, ambient light, optional
 * fog, the main light's direction, intensity and colour, and the acceleration and base speed for
 * the control component. Each Level object compares its own GameObject name with the PlayerPrefs
 * string jakyLevelHraju; only the match applies its settings, and the others deactivate
 * themselves.
 */
using UnityEngine;

public class Level : MonoBehaviour {

    public bool zapniSvetlaTrabika;
    public Vector3 hlavniSvetloOrientace;
    public float hlavniSvetloIntenzitaLQ;
    public float hlavniSvetloIntenzitaHQ;
    public Color hlavniSvetloBarva;
    public Material obloha;
    public Color oblohaBarva;
    public Color ambientniSvetlo;
    public bool fog;
    public Color fogBarva;
    private Core core;
    public float zrychlovani = 0.02f;
    public float zakladniRychlost = 60;
    
	void Start()
    {
        if ( PlayerPrefs.GetString( "jakyLevelHraju" ) == gameObject.name )
        {
            core = GameObject.FindWithTag( "Engine" ).GetComponent<Core>();
            NastavRenderSetting();
            NastavHlavniSvetlo();
            NastavRychlost();

			// The survive level sets the engine's survive flag and skips mission setup; every
			// other level calls InicializujMiseNastaveni on a MiseNastaveni component on this same
			// object.
			if ( gameObject.name == "LEVEL SURVIVE" ){
				core.engine.survive = true;
			}else{
	            GetComponent<MiseNastaveni>().InicializujMiseNastaveni();
			}
        }
        else
        {
            gameObject.SetActive( false );
        }
    }

    private void NastavRenderSetting()
    {
        RenderSettings.skybox = obloha;
        core.kamera.backgroundColor = oblohaBarva;
        RenderSettings.ambientLight = ambientniSvetlo;
        // Fog is only ever switched on here; when fog is false, the existing RenderSettings fog
        // state stays as it was.
        if ( fog )
        {
            RenderSettings.fog = true;
            RenderSettings.fogColor = fogBarva;
        }
    }

    private void NastavHlavniSvetlo()
    {
        core.engine.hlavniSvetlo.transform.eulerAngles = hlavniSvetloOrientace;
        if ( core.engine.nastaveniSvetla )
        {
            core.engine.hlavniSvetlo.intensity = hlavniSvetloIntenzitaHQ;
        }
        else
        {
            core.engine.hlavniSvetlo.intensity = hlavniSvetloIntenzitaLQ;
        }        
        core.engine.hlavniSvetlo.color = hlavniSvetloBarva;
    }

    private void NastavRychlost()
    {
        core.ovladani.zrychlovani = zrychlovani;
        core.ovladani.zakladniRychlost = zakladniRychlost;
    }
}
