/*
 * Spawns prefab instances along the Z axis for the level spawners, keeping a Z cursor that each
 * placement moves forward. Rotation, scale, Y height, start velocity and spawn chance are set
 * beforehand through the setters, and they persist for every later spawn until changed. Each
 * VytvorObjekt variant first moves the cursor and then calls InstancujObjekt. InstancujObjekt
 * rolls the spawn chance and instantiates either the single prefab or a random one from the array.
 */
using UnityEngine;

public class GenerovanyObjekt{
	
	private GameObject _objekt;
	/// <summary>
	/// The chosen constructor sets only one of _objekt and _objekty; InstancujObjekt uses the
	/// single prefab whenever it is not null.
	/// </summary>
	private GameObject[] _objekty;
	
	private float _poziceX;
	private float _poziceY;
	private float _poziceZ;
	
	private Vector3 _rotace = Vector3.zero;
	
	/* Velikost objektu */
	private float _velikostObjektu = 1;
	
	/* Šance na vytvoření objektu */
	private float _sanceNaVytvoreni = 1;
	
	private Vector3 _pocatecniRychlost = Vector3.zero;
	
	public GenerovanyObjekt(GameObject objekt){
		_objekt = objekt;
	}
	
	public GenerovanyObjekt(GameObject[] objekty){
		_objekty = objekty;
	}
	
	public float sanceNaVytvoreni{
		set{_sanceNaVytvoreni = value;}
	}
	
	public float poziceY{
		set{_poziceY = value;}
		get{return _poziceY;}
	}
	
	public float poziceZ{
		set{_poziceZ = value;}
		get{return _poziceZ;}
	}
	
	/// <summary>
	/// This adds to the Z cursor instead of replacing it.
	/// </summary>
	public float poziceZAditivne{
		set{_poziceZ += value;}
	}
	
	public void PoziceYObjektu(float poziceY){
		_poziceY = poziceY;
	}
	
	public void PoziceYObjektu(float poziceYmin, float poziceYmax){
		_poziceY = Random.Range(poziceYmin, poziceYmax);
	}
	
	public void RotaceObjektu(float x, float y, float z){
		_rotace = new Vector3(x, y, z);
	}
	
	/* Rotuje pouze v násobcích 90 stupňů */
	public void RotaceObjektuPravouhla(){
		// The int overload of Range excludes 4, so the yaw is 0, 90, 180 or 270.
		_rotace = new Vector3(0, Random.Range(0, 4) * 90, 0);
	}
	
	public void VelikostObjektu(float velikostMin, float velikostMax){
		_velikostObjektu = Random.Range(velikostMin, velikostMax);
	}
	
	public void PocatecniRychlost(float xMin, float xMax, float yMin, float yMax, float zMin, float zMax){
		_pocatecniRychlost = new Vector3(Random.Range(xMin, xMax), Random.Range(yMin, yMax), Random.Range(zMin, zMax));	
	}
		
	public GameObject VytvorObjekt(float x, float z){
		_poziceX = x;
		// z is a step, not a position: the cursor moves forward by it before the spawn.
		_poziceZ += z;
		
		return InstancujObjekt();
	}
	
	public GameObject VytvorObjekt(float xMin, float xMax, float zMin, float zMax){
		_poziceX = Random.Range(xMin, xMax);
		_poziceZ += Random.Range(zMin, zMax);
		
		return InstancujObjekt();
	}
	
	public GameObject VytvorObjektMinVzdalenost(float zMin, float zMax, float minimalniVzdalenost){
		return VytvorObjektMinVzdalenost(0, 0, zMin, zMax, minimalniVzdalenost);
	}
	
	public GameObject VytvorObjektMinVzdalenost(float xMin, float xMax, float zMin, float zMax, float minimalniVzdalenost){	
		bool overenoMistoProVytvoreni = false;
        int pocitadloProBuffer = 0;
        float novaX = 0;
        float novaZ = 0;

		do{
			// Našla se bezpečná pozice na vytvoření objektu
            novaX = Random.Range( xMin, xMax );
            // For example, a cursor at 100 with zMin 40 and zMax 60 gives candidates between Z 140
            // and 160, each tested with a sphere at height 0 against the Default layer.
            novaZ = _poziceZ + Random.Range( zMin, zMax );
			overenoMistoProVytvoreni = !Physics.CheckSphere( new Vector3( novaX, 0.0f, novaZ ),
				minimalniVzdalenost, 1<<LayerMask.NameToLayer( "Default" ) );
			
			pocitadloProBuffer++;

            // Narazilo se na bariéru nebo bylo na všechny strany uzavřeno, nevytvářeti objekt
			if ( pocitadloProBuffer > 100 )
			{
				Debug.Log( "Nebyla nalezena pozice, vynechavam" );
				break;
            }
		} while ( !overenoMistoProVytvoreni ); // Pošli tu operaci, dokud se nenajde bezpečná pozice pro vytvoření
		
		// The cursor moves to the last candidate even when every try failed, so the next call
		// searches further ahead.
		_poziceX = novaX;
		_poziceZ = novaZ;
		
		// Pokud se našla bezpečná pozice, tak vytvoř objekt
		if ( overenoMistoProVytvoreni )
		{
		    return InstancujObjekt();
		}

        return null;
    }
	
	private GameObject InstancujObjekt(){
		
		// vytvoř na positi
		if ( Random.value < _sanceNaVytvoreni ){
			GameObject objektKVytvoreni;
			
			// udělej instanci
			if ( _objekt != null ){
			    objektKVytvoreni = Object.Instantiate( _objekt, new Vector3( _poziceX, _poziceY, _poziceZ ),
				    Quaternion.Euler( _rotace ) ) as GameObject;
			}
			else{
			    objektKVytvoreni = Object.Instantiate( _objekty[ Random.Range( 0, _objekty.Length ) ],
				    new Vector3( _poziceX, _poziceY, _poziceZ ), Quaternion.Euler( _rotace ) ) as GameObject;
			}
			
			// Pokud se má zvětšit, tak zvětšit
			if ( _velikostObjektu != 1){
				objektKVytvoreni.transform.localScale = new Vector3( _velikostObjektu, _velikostObjektu, _velikostObjektu );
			}
			
			// Pokud se má přidat iniciační rychlost
			if ( _pocatecniRychlost != Vector3.zero ){
				// A non-zero start velocity needs a Rigidbody on the prefab.
				objektKVytvoreni.GetComponent<Rigidbody>().velocity = _pocatecniRychlost;
			}
			
			return objektKVytvoreni;
		}
		
		return null;
	}
}
