/*
 * In Awake, sets every listed object active or inactive according to aktivuj.
 */
using UnityEngine;

public class SetActivePriStartu : MonoBehaviour {

	public bool aktivuj;
	public GameObject[] objekty;

	void Awake()
	{
		foreach(GameObject go in objekty)
		{
			go.SetActive(aktivuj);
		}
	}
}
