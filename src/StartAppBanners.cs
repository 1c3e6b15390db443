/*
 * Adds a standard banner at the bottom and a 3D banner at the top through the StartApp wrapper,
 * then draws a full-width Back button. Pressing it or releasing Escape removes both banners and
 * loads scene 0.
 */
using UnityEngine;

public class StartAppBanners : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.addBanner (StartApp.StartAppWrapper.BannerType.STANDARD,
		                                   StartApp.StartAppWrapper.BannerPosition.BOTTOM);
		
		StartApp.StartAppWrapper.addBanner(StartApp.StartAppWrapper.BannerType.THREED,
		                                   StartApp.StartAppWrapper.BannerPosition.TOP);
	}

	void OnGUI () {
		
		// The screen is split into fifths and the button fills the third one, e.g. y 432 to 648 on
		// a 1080-high screen.
		int height = Screen.height/5;
		Rect locationBtnPostion = new Rect(0, height * 2, Screen.width, height);
		GUIStyle _style = new GUIStyle(GUI.skin.button);
		
		if(Screen.orientation == ScreenOrientation.Portrait){
			_style.fontSize = Screen.width/12;
		}else{
			_style.fontSize = Screen.height/12;
		}
		
		
		if(GUI.Button (locationBtnPostion, "Back", _style)|| Input.GetKeyUp(KeyCode.Escape)){
			
			StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.TOP);
			StartApp.StartAppWrapper.removeBanner(StartApp.StartAppWrapper.BannerPosition.BOTTOM);
			
			Application.LoadLevel(0);
		}
		
	}
}
