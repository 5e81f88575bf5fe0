using UnityEngine;

public class SystemTrabi : MonoBehaviour {
	public static bool init=false;

	/// <summary>
	/// Sets the flag, then loads Menu except in the Windows editor, where the current scene stays.
	/// </summary>
	void Start () {
		init = true; //metoda Awake je spgena v jina jak Start (nektery na Awake se musim odkazovat)
	
		if(Application.platform!=RuntimePlatform.WindowsEditor)
		Application.LoadLevel("Menu");

		print("System Trabi inicializovan");
	}
}
