/*
 * Holds shared scene references that other scripts reach by finding the object tagged Engine and
 * reading these public fields.
 */
using UnityEngine;

public class Core : MonoBehaviour
{
	public GameObject auto;
	public Transform autoTR;
	public Rigidbody autoRB;
	public AudioSource autoAU;
	public Ovladani ovladani;
	public Animator autoANIM;
	public Engine engine;
	public IngameUI ingameui;
	public ObjektyZasobnik objektyZasobnik;
	public Camera kamera;
	public NastaveniTrepani nastaveniTrepani;
	public BlurEffect blur;
}
