/*
 * When the vehicle's trigger collider enters, this grants a weapon or sets a flag on the vehicle
 * script found in Start.
 */
using UnityEngine;

public class trigger_olio : MonoBehaviour {

//Toimintolaji nimetään. Esim.: "Shotgun"
public string toiminto;
public liikutaAutosIxberel script;
public bool paalle;

	public virtual void Start () {
		GameObject auto = null;
    	auto = GameObject.Find("L200-FBX_oma");
    	if (auto!=null) script = auto.GetComponent<liikutaAutosIxberel>();			
	}
	
	public virtual void OnTriggerEnter(Collider other) {
	// Only the two vehicle trigger colliders count.
	if  ((other.gameObject.name=="Collider_trigger") || (other.gameObject.name=="Collider_trigger2")) {
	
		// Each weapon name maps to one index, 3, 2, 1 or 4. That index gets -1 in ammukset and is
		// passed to asetaAse, so "Mortar" gives 4. Any other toiminto copies paalle into
		// block_paalla.
		if (toiminto=="Shotgun") {
			script.ammukset[3]=-1;
			script.asetaAse(3);
		} else if (toiminto=="Machinegun") {
			script.ammukset[2]=-1;
			script.asetaAse(2);
		} else if (toiminto=="Submachinegun") {
			script.ammukset[1]=-1;
			script.asetaAse(1);
		} else if (toiminto=="Mortar") {
			script.ammukset[4]=-1;
			script.asetaAse(4);			
		} else {
			if (script!=null) {
				script.block_paalla = paalle;
			}
			if (script!=null) Debug.Log("Trigger Olio ="+other.gameObject.name+" Tila="+script.block_paalla); 
			else Debug.Log("Trigger Olio script NULL !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
		}
	}
	
	}
	

}
