/*
 * Draws two buttons along the bottom-center of the screen; one loads the title scene, the other
 * opens a web page.
 */
using UnityEngine;

[System.Serializable]
public class demo : MonoBehaviour {
	public void  OnGUI () {
		// Sits 60 above the bottom edge, and its 100-wide rect ends 50 left of center, leaving a
		// gap before the second button.
		if( GUI.Button( new Rect( (Screen.width / 2)-150, Screen.height-60, 100, 30 ), "Lets Go!") )
			Application.LoadLevel("_Title");
		
		if( GUI.Button( new Rect( (Screen.width / 2), Screen.height-60, 180, 30 ), "Example Studio Website") )
			Application.OpenURL("http://www.studio.example/");
	}
	public void  Main () {
	}
}
