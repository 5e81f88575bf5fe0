/*
 * Keeps this object active only while the named PlayerPrefs integer is not 1, and by default
 * stores 1 right away, so later runs deactivate it.
 */
using UnityEngine;

public class GUIZobrazJednou : MonoBehaviour {

    public string jmenoPlayerPrefs;
    public bool automatickyNastavByloZobrazeno = true;

    void Start ()
    {
        bool ano = PlayerPrefs.GetInt( jmenoPlayerPrefs ) != 1;
        gameObject.SetActive( ano );
        if ( automatickyNastavByloZobrazeno && ano )
        {
            NastavByloZobrazeno();
        }
    }

    public void NastavByloZobrazeno()
    {
        PlayerPrefs.SetInt( jmenoPlayerPrefs, 1 );
    }
}
