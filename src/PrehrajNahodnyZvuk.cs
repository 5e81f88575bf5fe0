/*
 * Plays one random clip from zvuk on the attached AudioSource.
 */
using UnityEngine;

public class PrehrajNahodnyZvuk : MonoBehaviour {

	public AudioClip[] zvuk;

	void Start() {

		audio.clip = zvuk[Random.Range(0,zvuk.Length)];
		audio.Play();
	}
}
