using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{

		StartCoroutine (LoadingScreen ());

	}

	
	// Update is called once per frame
	void Update () {
	
	}


	IEnumerator LoadingScreen(){

		// WaitForSeconds uses scaled time, so this splash waits 2 seconds only while timeScale is
		// above 0.
		yield return new WaitForSeconds(2);
		// Loads by name, so the scene must be in the build under exactly "MainMenu".
		Application.LoadLevel ("MainMenu");

	}


}
