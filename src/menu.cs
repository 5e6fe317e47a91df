/*
 * Draws a loader menu each GUI pass that shows the saved matka, index and liittymaCount values,
 * with buttons to load scene 1, quit, or reset progress and reload scene 0.
 */
using UnityEngine;

[System.Serializable]
public class menu : MonoBehaviour
{
	
	public virtual void  OnGUI (){

		// OnGUI can run several times per frame, so this logs repeatedly.
		Debug.Log("Screen:"+Screen.width+"x"+Screen.height);
		// The box's x position is the screen width minus 400, so it moves with the screen width
		// while the buttons stay at fixed pixel positions.
		GUI.Box( new Rect((Screen.width-400),10,200,470),"Loader Menu "+"Screen:"+Screen.width+"x"+Screen.height);
		
		if(GUI.Button( new Rect(20,40,160,20),"Level 1")){Application.LoadLevel(1);  }
		

		if(GUI.Button( new Rect(20,120,160,20),"Exit")) {Application.Quit(); }
		
		GUI.TextArea(new Rect(220,40,160,40),"Matka="+PlayerPrefs.GetFloat("matka")+" tieIndex="+PlayerPrefs.GetInt("index")+" liittymaan="+PlayerPrefs.GetInt("liittymaCount"));
		if(GUI.Button( new Rect(220,90,160,40),"Aloita uusi peli")) {PlayerPrefs.SetFloat("matka",0);
																	PlayerPrefs.SetInt("index",0);
																	//ekana pistetään valopiste liittymään 0
																	PlayerPrefs.SetInt("liittymaCount", 0);
																	PlayerPrefs.SetFloat("valox", 11);
																	PlayerPrefs.SetFloat("valoy", -16);
																	PlayerPrefs.SetFloat("valoz", -33);
																	
																	Application.LoadLevel(0);   
																	}
	}
}
