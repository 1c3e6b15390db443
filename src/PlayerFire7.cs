/*
 * Brings up a level-clear screen once zombieCollection has no CapsuleCollider left: fps is
 * disabled, one ad plays per load, and buttons retry, save "level7cleared" and load index 10, or
 * return to index 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerFire7 : MonoBehaviour {
	public GameObject zombieCollection;
	public Texture levelClear;
	public MSPFps fps;

	public int zombieCollectionActive;
	public GUISkin gameCleardSkin;
	bool showAds;
	void onModuleFailedEvent()
	{
		this.loadDisplayAd();
	}

	void loadDisplayAd()
	{
	}
	float SW { get { return Screen.width; } }
	float SH { get { return Screen.height; } }

	// Use this for initialization
	void Start () {
		showAds = true;
	}


	// Update is called once per frame

	void Update () {
	}
	
	void OnGUI()
	{
		// Counting happens every OnGUI call; inactive children are not found, so deactivated
		// zombies count as gone.
		if (zombieCollection.GetComponentsInChildren(typeof(CapsuleCollider)).Length  == 0) {
			if(showAds == true)
			{
				Admanager.showUnityAds();
				showAds = false;			
			}
			fps.enabled = false;
			print("Equal Zero");
			GUI.DrawTexture (new Rect (SW * 0.16f, SH * 0.2f, SW * 0.65f, SH * 0.6f), levelClear);
			
			
			
			if (GUI.Button (new Rect (SW * 0.44f, SH * 0.42f, SH * 0.16f, SH * 0.13f), "", gameCleardSkin.customStyles [5])) {
				fps.enabled = true;
				Application.LoadLevel (Application.loadedLevel);
			}
			
			
			
			if (GUI.Button (new Rect (SW * 0.58f, SH * 0.42f, SH * 0.16f, SH * 0.13f), "", gameCleardSkin.customStyles [7])) {
				PlayerPrefs.SetString ("level7cleared", "true");
				PlayerPrefs.Save ();
				print ("level 1 comleted");
				// Loads build index 10 after the flag is saved; fps is re-enabled in the same
				// call.
				Application.LoadLevel (10);
				fps.enabled = true;
				
			}
			
			if (GUI.Button (new Rect (SW * 0.29f, SH * 0.42f, SH * 0.16f, SH * 0.13f), "", gameCleardSkin.customStyles [6])) {
				Application.LoadLevel (0);
				fps.enabled = true;
				
			}
			
			
			
			// Counts OnGUI calls made while the clear screen is up.
			zombieCollectionActive += 1;
		}
	}
}
