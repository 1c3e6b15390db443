/*
 * Runs a quit confirmation. isquit is set by Escape in Update or by the top-right button. While it
 * is true, the dialog texture is drawn with one button that quits the application and another that
 * hides the dialog.
 */
using UnityEngine;

public class QuitOverlay : MonoBehaviour {

	public bool isadd=true;
	
	public Texture backgroundTexture;
	public bool isquit;
	public Texture quit;
	public GUISkin skins;
	public menu mainMenu;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey reads the held state, so isquit is set again on every frame that Escape stays
		// down.
		if(Input.GetKey(KeyCode.Escape) ) {
			isquit=true;
		}
	}
	
	void OnGUI() {
		if (GUI.Button (new Rect (Screen.width * 0.91f, Screen.height * 0.00001f, Screen.width * 0.08f , Screen.height * 0.1f), "", skins.customStyles [0])) {
			isquit=true;
		}
		
		
		if (isquit == true) {
			GUI.DrawTexture (new Rect (Screen.width * 0.22f, Screen.height * 0.20f, Screen.width * 0.6f , Screen.height * 0.55f), quit);
			if (GUI.Button (new Rect (Screen.width * 0.30f, Screen.height * 0.6f, Screen.width * 0.1f, Screen.height * 0.11f), "", skins.customStyles [7])) {
				Application.Quit ();
				isquit=false;
			}
			if (GUI.Button (new Rect (Screen.width * 0.68f, Screen.height * 0.6f, Screen.width * 0.1f, Screen.height * 0.11f), "", skins.customStyles [8])) {
				isquit=false;
			}
		}		
	}
}
