/*
 * Picks the loading sprite from the system language name, then loads the Game scene
 * asynchronously, waiting a frame per loop and logging progress until the load is done.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class LoadingScript : MonoBehaviour {

	
	IEnumerator Start() {
		Debug.Log("Loading Start");
		//For loading page

		string lang = Application.systemLanguage.ToString();
		UISprite loading = GameObject.Find ("loading").GetComponent<UISprite>();
		loading.spriteName = "loading_" + lang;

		AsyncOperation operation = Application.LoadLevelAsync ("Game");
		while (!operation.isDone) {
			yield return operation.isDone;
			Debug.Log("Loading progress: " + operation.progress);
		}

		Debug.Log("Loading done");
	}
}
