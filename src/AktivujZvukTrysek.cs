/*
 * Fades the jet sound in while the jet is on and the game is running, and fades it out otherwise,
 * keeping the pitch between 0.7 and 1.1.
 */
using UnityEngine;

public class AktivujZvukTrysek : MonoBehaviour 
{
	private Core core;
	
	private AudioSource au;

	void Awake () 
	{
		core = GameObject.FindWithTag("Engine").GetComponent<Core>();
		
		au = audio;
	}
	
	void Update () 
	{
		if (core.ovladani.jet && !core.engine.konecHry)
		{
			// Fade-in is twice as fast as fade-out: from silence, volume reaches 1 in about 1/6 s.
			au.volume += Time.deltaTime * 6;
			au.pitch += Time.deltaTime;
		}
		
		else 
		{
			au.volume -= Time.deltaTime * 3;
			au.pitch -= Time.deltaTime;
		}
		
		au.volume = Mathf.Clamp(au.volume, 0, 1);
		au.pitch = Mathf.Clamp(au.pitch, 0.7f, 1.1f);
	}

	public void OkamziteVypniZvuk()
	{
		au.volume = 0;
	}
}
