/*
 * Sets a random clip from hudbaSeznam on the AudioSource and stores its name, without starting
 * playback.
 */
using UnityEngine;

public class Hudba:MonoBehaviour 
{	
public string jmenoSkladby;
public AudioClip[] hudbaSeznam;
	
private AudioSource au;
	
void Awake()
{
	au = GetComponent<AudioSource>();
}
	
public void NahodnaSkladba()
{
	au.clip = hudbaSeznam[Random.Range(0, hudbaSeznam.Length)];
	jmenoSkladby = au.clip.name;
}
}
