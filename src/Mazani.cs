/*
 * Keeps this trigger vzdalenostOdAuta along z from the Player-tagged object until the game ends,
 * destroying whatever enters it.
 */
using UnityEngine;

/// <summary>
/// Mazani uzasnich bloku, ktery pohybem skladaji uroven pro auto
/// </summary>
public class Mazani:MonoBehaviour 
{
private GameObject auto;
private Engine engine;
	
public int vzdalenostOdAuta;
	
void Start()
{
	auto = GameObject.FindWithTag("Player");
	engine = GameObject.FindWithTag("Engine").GetComponent<Engine>();
}

void Update()
{
	if(engine.konecHry == false)
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, (auto.transform.position.z + vzdalenostOdAuta));
	}
}
	
void OnTriggerEnter(Collider other)
{
	if(other.tag != "Zombie" && other.tag != "ZombieRig")
	{
		// Objects tagged Zombie or ZombieRig are spared; any other object loses its whole root
		// hierarchy, not just the touching part.
		Destroy(other.transform.root.gameObject);
	}
}
}
