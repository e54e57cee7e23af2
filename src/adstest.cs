/*
 * Starts the Vungle ad plugin on Start and draws a button that shows an ad if one is available, or
 * a toast if none is.
 */
using UnityEngine;

public class adstest : MonoBehaviour {
	
	
	void Start () {
		VunglePlugin.VungleInit ("YOUR_VUNGLE_APP_ID", this.gameObject);
	}
	
	
	void OnGUI(){
		
		if(GUI.Button(new Rect(10, 10, 50, 50), "Show Ad")){
			if(VunglePlugin.isAdAvailable()){
				VunglePlugin.VungleShow ();
			}else{
				VunglePlugin.Toast ("NO!");
			}
		}
	}
}
