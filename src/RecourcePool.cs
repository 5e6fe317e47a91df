/*
 * Keeps one live instance per sound prefab in aanet, replacing each entry in Start, and plays one
 * of them at a given world position on request.
 */
using UnityEngine;

[System.Serializable]
public class Osuma {
	
	public 		GameObject osuma;
	public 		float aika;
	
}



[System.Serializable]
public class RecourcePool : MonoBehaviour {

	public		GameObject osumaEffect;
	public 		int osumaLkm;
	public 		int eka; 
	public 		int vika;
	public		bool lisaysKaynnissa;
	public 		Osuma[] osumat;
	public		GameObject[] aanet;
		
		
		
	// Use this for initialization
	public void Start () {
		
		for (int k = 0; k < aanet.Length; k++) 
			aanet[k] = (GameObject) Instantiate(aanet[k]);
		
	}

public void soitaAani(int a, Vector3 paikka){
	
	// An index outside the array is ignored.
	if(a < aanet.Length && a >= 0)
		if(aanet[a] != null)
			if(aanet[a].audio != null){
						
				// A sound that is already playing is not restarted or moved; the request is
				// dropped.
				if(!aanet[a].audio.isPlaying){
					aanet[a].transform.position = paikka;//asetetaan paikka ja soitetaan aani
					aanet[a].audio.Play();
				}
			}
}
}
