/*
 * Road trigger that reacts when one of the car's named colliders enters it, with the behaviour
 * chosen by the string tyyppi. Messages go upward from the entering collider with
 * DontRequireReceiver, so the car's own scripts handle them and a missing handler is not an error.
 * huollettu makes the shop, end and default cases fire once per object, while the water cases fire
 * on every entry.
 */
using UnityEngine;


[System.Serializable]
public class ObstacleDrive : MonoBehaviour {

	public bool huollettu;
	public string tyyppi; //"default"/"ostosIkkuna"
public 	float pinta;

	public pageScroll skripti;
	
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
		if(tyyppi == "ostosIkkuna"){
			
			// A shop trigger spins slowly about y at 10 degrees per second, e.g. 0.5 degrees in a
			// 0.05 s frame.
			float a  = this.transform.rotation.eulerAngles.y + 10 * Time.deltaTime;
			
			Quaternion r = this.transform.rotation;		

			Vector3 newEulerAngles = r.eulerAngles;
			newEulerAngles.y = a;
			r.eulerAngles = newEulerAngles;

			this.transform.rotation = r;		
			
		}
	}
	
	
	
	public void OnTriggerEnter(Collider other){ 
		
		if(other.gameObject.name == "Collider_trigger_oikea" ||
			other.gameObject.name == "Collider_trigger_vasen" ||
			other.gameObject.name == "Collider_trigger_etuoikea" ||
			other.gameObject.name == "Collider_trigger_etuvasen" ||
			other.gameObject.name == "Collider Base" ||
			other.gameObject.name == "Collider_trigger_katto"){//pyreskentainen koskettaa tien esteitä.
			
			if(tyyppi == "ostosIkkuna"){
				if(!huollettu){
					
					other.SendMessageUpwards("avaaOstosIkkuna", 0.0f, SendMessageOptions.DontRequireReceiver);
					huollettu = true;
				
				}
			}
			
			else if(tyyppi == "theEnd"){//viimeinen laukaus
				if(!huollettu){
					
					other.SendMessageUpwards("damageUpdate", -100.0f, SendMessageOptions.DontRequireReceiver);
					other.SendMessageUpwards("setBounceBackSpeed", 2.0f, SendMessageOptions.DontRequireReceiver);
					other.SendMessageUpwards("gasolineUpdate", 100.0f, SendMessageOptions.DontRequireReceiver);
					other.SendMessageUpwards("updateGameCurr", 0f, SendMessageOptions.DontRequireReceiver);	
					
					huollettu = true;
					
					// Unlike the car messages, Jatka goes to a scene object found by name and is
					// sent with default options.
					GameObject droid =  GameObject.Find("mothership7ep1_fly");
					
					droid.SendMessage("Jatka", 0.0f);
				}
				
			}
			
			else if(tyyppi == "vesiOut"){//liikenne tunneli alue lahetetaan viesti VesiOut

				other.SendMessageUpwards("VesiOut", 0.0f, SendMessageOptions.DontRequireReceiver);
				
			}
			else if(tyyppi == "vesiIn") {//liikenne tunneli alue, lahetetaan viesti mihin asti vesi nousee
				
				
				// pinta carries the water surface level to the car.
				other.SendMessageUpwards("VesiIn", pinta, SendMessageOptions.DontRequireReceiver);
				
			}
			else {
				
				if(!huollettu){
						
					// The default obstacle sends the same four messages as theEnd; when a
					// pageScroll is linked it is flagged instead of the car being asked to save
					// its state with TalletaTilanne.
					other.SendMessageUpwards("damageUpdate", -100.0f, SendMessageOptions.DontRequireReceiver);
					other.SendMessageUpwards("setBounceBackSpeed", 2.0f, SendMessageOptions.DontRequireReceiver);
					other.SendMessageUpwards("gasolineUpdate", 100.0f, SendMessageOptions.DontRequireReceiver);
					other.SendMessageUpwards("updateGameCurr", 0f, SendMessageOptions.DontRequireReceiver);	
					
					huollettu = true;
					if(skripti != null)
						skripti.triggered = true;
					else
						other.SendMessageUpwards("TalletaTilanne", 0.0f, SendMessageOptions.DontRequireReceiver);	
				}
				
			}
		}
		 
		
	}
	
}
