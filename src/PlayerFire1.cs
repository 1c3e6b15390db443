/*
 * Shows a level-clear screen once no CapsuleCollider is left under zombieCollection, checked on
 * every OnGUI call. On the first such call it requests an ad. From then on it disables fps and
 * draws the clear texture with three buttons: one reloads this scene, one saves level 1 as cleared
 * and loads scene 4, and one loads scene 0.
 */
using UnityEngine;

public class PlayerFire1 : MonoBehaviour {
	
	
	public GameObject zombieCollection;
	public int zombieCollectionActive;
	public Texture levelClear;
	public GUISkin gameCleardSkin;
	private float SW { get { return Screen.width; } }
	private float SH { get { return Screen.height; } }
	public MSPFps fps;
	
	void onModuleFailedEvent(){
		loadDisplayAd();
	}
	void loadDisplayAd(){
		
	}
	private bool UnityADS;
	// Use this for initialization
	void Start () {
		UnityADS = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnGUI(){	
		// This overload skips inactive GameObjects, so deactivated zombies count as gone just like
		// destroyed ones.
		if (zombieCollection.GetComponentsInChildren (typeof(CapsuleCollider)).Length == 0) { 	
			// OnGUI can run several times a frame; the flag set in Start limits the ad request to
			// one per instance of this component.
			if(UnityADS == true){
				Debug.Log("UnityAds");
				Admanager.showUnityAds();
				UnityADS=false;
			}

			fps.enabled = false;
			print ("Equal Zero");
			GUI.DrawTexture (new Rect (SW * 0.16f, SH * 0.2f, SW * 0.65f, SH * 0.6f), levelClear);
			// Width and height both scale with SH so the buttons keep their shape; on 1920x1080
			// this one is about 173x140 px at x 845, y 454.
			if (GUI.Button (new Rect (SW * 0.44f, SH * 0.42f, SH * 0.16f, SH * 0.13f), "",gameCleardSkin.customStyles[5])) {
				
				Application.LoadLevel (Application.loadedLevel);
				fps.enabled = true;
				
			}
			if(GUI.Button(new Rect(SW*0.58f, SH*0.42f, SH*0.16f, SH*0.13f),"",gameCleardSkin.customStyles[7])){
				// The string flag persists in PlayerPrefs, and Save writes it out before the scene
				// changes.
				PlayerPrefs.SetString("level1cleared","true");
				PlayerPrefs.Save();
				print("level 1 comleted");
				Application.LoadLevel(4);
				fps.enabled = true;
			}
			
			
			if (GUI.Button (new Rect (SW * 0.29f, SH * 0.42f, SH * 0.16f, SH * 0.13f), "", gameCleardSkin.customStyles [6])) {
				
				Application.LoadLevel (0);
				fps.enabled = true;
				
				
			}
			
			// Grows by one on every OnGUI pass while the clear screen is up, so it counts GUI
			// passes, not zombies.
			zombieCollectionActive = zombieCollectionActive + 1;
			
		}
	}
}
