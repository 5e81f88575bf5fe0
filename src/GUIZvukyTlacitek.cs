/*
 * Plays any passed clip once on this object's AudioSource; overlapping calls layer on top of each
 * other.
 */
using UnityEngine;

public class GUIZvukyTlacitek : MonoBehaviour {

    private AudioSource au;
    
	void Start () {
        au = GetComponent<AudioSource>();
    }

    public void PrehrejZvuk( AudioClip zvuk )
    {
        au.PlayOneShot( zvuk );
    }
}
