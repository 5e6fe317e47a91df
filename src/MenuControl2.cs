/*
 * Handles clicks on a 3D in-game menu by raycasting from the Kamera2 clone. Named hit objects
 * resume play, return to scene 0, or pick weapon 0 to 3 on whichever car script Start found, with
 * skripti taking priority over skripti2 when both are set.
 */
using UnityEngine;

[System.Serializable]
public class MenuControl2 : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;	
	public LiikutaAutoa skripti;
	public liikutaAutosIxberel skripti2;
	public GameObject kamera2;
	
	// Use this for initialization
	public void Start () {
		
		GameObject auto = null;
		
		// A spawned clone drives with LiikutaAutoa; otherwise the scene car with liikutaAutosIxberel
		// is used.
		auto = GameObject.Find ("L200-FBX_oma(Clone)");
		
		
		if(auto != null)
			skripti = (LiikutaAutoa)auto.GetComponent(typeof(LiikutaAutoa));
		else{
			auto = GameObject.Find ("L200-FBX_oma");
			skripti2 = (liikutaAutosIxberel)auto.GetComponent(typeof(liikutaAutosIxberel));
		
		}
		kamera2 = GameObject.Find ("Kamera2(Clone)");
		
	}
	
	// Update is called once per frame
	public void Update () {
		if(Input.GetMouseButtonDown(0)){
			
			// The camera is looked up again if Start ran before the camera clone existed.
			if(kamera2 == null)
				kamera2 = GameObject.Find ("Kamera2(Clone)");
			
			ray = kamera2.camera.ScreenPointToRay(Input.mousePosition);
							
			if(Physics.Raycast(ray, out hit)){
				Debug.Log("MenuControl2 Update Osuma:" + hit.transform.name + " paikka=" + hit.transform.position);
				
				
				if(hit.transform.name == "continue"){
					
					// Resuming destroys this menu object and the menu camera, disabling the camera
					// first so it stops rendering at once.
					Destroy(this.gameObject, 0);
					if(kamera2 != null){
						if(kamera2.camera != null)
							kamera2.camera.enabled = false;
						Destroy(kamera2);
					}
					
				}
				
				if(hit.transform.name == "menu"){
					Application.LoadLevel(0);//0 = menu 
				}
				
				// Each weapon collider maps to an asetaAse index: Pistol 0, Custom 1, Machine 2,
				// Assault 3.
				if(hit.transform.name == "Pistol_coll"){
					if(skripti != null)
						skripti.asetaAse(0);
					else if(skripti2 != null)
							skripti2.asetaAse(0);
				}
				if(hit.transform.name == "Custom_coll"){
					if(skripti != null)
						skripti.asetaAse(1);
					else if(skripti2 != null)
							skripti2.asetaAse(1);
				}
				if(hit.transform.name == "Machine_coll"){
					if(skripti != null)
						skripti.asetaAse(2);
					else if(skripti2 != null)
							skripti2.asetaAse(2);
				}
				if(hit.transform.name == "Assault_coll"){
					if(skripti != null)
						skripti.asetaAse(3);
					else if(skripti2 != null)
							skripti2.asetaAse(3);
				}
			}
		}
	}
}
