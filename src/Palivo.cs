/*
 * A fuel pickup. On the first trigger contact with a Player-tagged collider while the game runs,
 * it adds 50 to the car's fuel, clamped to velikostNadrze, and counts the pickup in
 * core.engine.pocetPaliva. The tank and both bases then shrink to zero at 4 units per second while
 * the tank keeps bobbing and spinning.
 */
using UnityEngine;

public class Palivo : MonoBehaviour {

	bool nadrzSebrana;
	public Transform nadrz;
	public Transform podlkad;
	public Transform podlkad2;
	Core core;
	public AudioSource au;
	bool zapocitano;

	void Awake () {

		core = GameObject.FindWithTag("Engine").GetComponent<Core>();
	}


	void Update () {

		if(nadrzSebrana)
		{
			nadrz.localScale = Vector3.MoveTowards(nadrz.localScale,Vector3.zero,Time.deltaTime*4);
			podlkad.localScale = nadrz.localScale;
			podlkad2.localScale = nadrz.localScale;
		}

		nadrz.Translate(0,Mathf.Sin(Time.time*5)*Time.deltaTime,0);
		nadrz.Rotate(0,200*Time.deltaTime,0);
	}


	void OnTriggerEnter(Collider other)
	{
		if(!zapocitano && other.tag == "Player" && !core.engine.konecHry)
		{
			// The latch ensures that repeated contacts add fuel only once.
			zapocitano = true;
			core.ovladani.palivo += 50;
			core.ovladani.palivo = Mathf.Clamp(core.ovladani.palivo,0,core.ovladani.velikostNadrze);
			core.engine.pocetPaliva++;
			nadrzSebrana = true;
			au.Play();
		}
	}
}
