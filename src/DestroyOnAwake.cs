/*
 * Removes its whole game object the moment it wakes.
 */
using UnityEngine;

public class DestroyOnAwake : MonoBehaviour {

	void Awake () {
		Destroy(gameObject);
	}

}
