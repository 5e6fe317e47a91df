/*
 * Spawns one level prefab at the world origin with no rotation, chosen by the loaded scene index:
 * scene 1, 2 or 3 picks taso1, taso2 or taso3.
 */
using UnityEngine;

[System.Serializable]
public class main : MonoBehaviour
{
	public GameObject taso1;
	public GameObject taso2;
	public GameObject taso3;

	// Use this for initialization
	public virtual void  Start (){
		Vector3  testi;
		testi = new Vector3(0,0,0);
		
		if(Application.loadedLevel == 1){
			Instantiate (taso1,  testi, Quaternion.Euler( new Vector3( 0, 0, 0)));  //Instantiates a new object at 0,0,0			
		}
		else if(Application.loadedLevel == 2){
						Instantiate (taso2,  testi, Quaternion.Euler( new Vector3( 0, 0, 0))); 
		}
		else if(Application.loadedLevel == 3){
						Instantiate (taso3,  testi, Quaternion.Euler( new Vector3( 0, 0, 0))); 
		}
		else {
						// Scene 0, or any index above 3, falls back to taso1.
						Instantiate (taso1,  testi, Quaternion.Euler( new Vector3( 0, 0, 0))); 			
		}
	}
	
}
