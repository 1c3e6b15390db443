/*
 * Ends level 10. While no active CapsuleCollider remains under zombieCollection, each OnGUI pass
 * draws the level-clear texture with fps disabled. An ad is requested on the first such pass only.
 * The three buttons reload the current scene, record level10cleared in PlayerPrefs and load scene
 * 13, or return to scene 0.
 */
using UnityEngine;

public class PlayerFire10 : MonoBehaviour {
	
	
	public GameObject zombieCollection;
	public GameObject unityadds;
	public int zombieCollectionActive;
	public Texture levelClear;
	public GUISkin gameCleardSkin;
	private float SW { get { return Screen.width; } }
	private float SH { get { return Screen.height; } }
	public MSPFps fps;
	
	private bool showAds;
	void onModuleFailedEvent(){
		loadDisplayAd();
	}
	void loadDisplayAd(){
		
	}
	// Use this for initialization
	void Start () {
		showAds = true;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnGUI(){	
		if (zombieCollection.GetComponentsInChildren (typeof(CapsuleCollider)).Length == 0) { 		
			// showAds is set true in Start, so one ad request is made each time this component
			// starts.
			if(showAds == true){
				Admanager.showUnityAds();
				showAds=false;
			}

			fps.enabled = false;
			print ("Equal Zero");
			GUI.DrawTexture (new Rect (SW * 0.16f, SH * 0.2f, SW * 0.65f, SH * 0.6f), levelClear);
			if (GUI.Button (new Rect (SW * 0.63f, SH * 0.63f, SH * 0.16f, SH * 0.13f), "",gameCleardSkin.customStyles[5])) {
				fps.enabled = true;
				Application.LoadLevel (Application.loadedLevel);
				
			}
			// The middle button is larger than the other two; on 1920x1080 it is about 378x162 px,
			// starting at x 691, y 497.
			if(GUI.Button(new Rect(SW*0.36f, SH*0.46f, SH*0.35f, SH*0.15f),"",gameCleardSkin.customStyles[7])){
				PlayerPrefs.SetString("level10cleared","true");
				PlayerPrefs.Save();
				print("level 1 comleted");
				Application.LoadLevel(13);
				
				fps.enabled = true;
				
				
			}
			
			
			if (GUI.Button (new Rect (SW * 0.25f, SH * 0.63f, SH * 0.16f, SH * 0.13f), "", gameCleardSkin.customStyles [6])) {
				
				fps.enabled = true;
				
				Application.LoadLevel (0);
				
				
			}

			// Counts the OnGUI passes made while the clear screen is shown.
			zombieCollectionActive = zombieCollectionActive + 1;
			
		}
	}
}
