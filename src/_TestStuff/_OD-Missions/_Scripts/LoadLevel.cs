/*
 * Scene loaders, each replacing the current scene by name; only the title loader first resets
 * Time.timeScale to 1, undoing a pause.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {
	void LoadPlay () {
		Application.LoadLevel ("02_Play");
	}

	void LoadStage () {
		Application.LoadLevel ("03_Stage");
	}

	void LoadTitle () {
		Time.timeScale = 1;
		Application.LoadLevel ("01_Title");
	}

	void LoadEndpopup () {
		Application.LoadLevel ("04_Endpopup");
	}

	void LoadAnimation () {
		Application.LoadLevel ("05_Animation");
	}
}
