using UnityEngine;
using System.Collections;


public class menustart : MonoBehaviour {
	public Texture backgroundTexture;
	public bool isimg=true;
	bool iswaiting;

	// Use this for initialization
	void Start () {
		// timeScale survives scene loads; WaitForSeconds uses scaled time and would stall at 0.
		Time.timeScale=1;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
		if(isimg==true) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), backgroundTexture);
			// OnGUI runs more than once a frame; the wait starts only once.
			if(iswaiting==false) {
				iswaiting=true;
				StartCoroutine (waits ());
			}
		}
	}

	IEnumerator waits()
	{
		// Splash holds 5 seconds before the ad and scene 1.
		yield return new WaitForSeconds (5f);
		Admanager.showUnityAds ();
		Application.LoadLevel (1);

	}
}
