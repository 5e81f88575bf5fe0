/*
 * Holds the prefabs that the level spawners read through core.objektyZasobnik, with HQ and LQ
 * variants chosen from the engine's quality and light settings.
 */
using UnityEngine;

public class ObjektyZasobnik : MonoBehaviour
{
	public GameObject cesta;
	public GameObject[] cestaPletivoStrany;
	public GameObject cestaPletivoCele;
	public GameObject[] zombie;
	public GameObject palivo;
	public GameObject[] zabrany;
	public GameObject[] auta;
	public GameObject lampaLQ;
	public GameObject lampaSeSvetlemHQ;
	public GameObject[] budovyLQ;
	public GameObject[] budovyHQ;
	public GameObject[] domeckyLQ;
	public GameObject[] domeckyHQ;
	public GameObject[] mostZriceny;
	public GameObject[] meteory;
	public GameObject sud;
	public GameObject rekordNapis;
}
