/*
 * Fires one explosion when the object starts. Every rigidbody whose collider overlaps the sphere
 * of the given radius gets AddExplosionForce, and with rajayta set each overlapping collider also
 * gets a sytyta message with an amount graded by distance.
 */
using UnityEngine;

[System.Serializable]
public class Rajahdys : MonoBehaviour {

	public float radius;
	public float power;
    public float up;
	public bool rajayta;
	public int vaurio;
	// Use this for initialization
	public void Start () {
		
		Vector3 explosionPos = this.transform.position;
		
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);	
		
		
		foreach (Collider hit in colliders) {
			
			if (hit) {//olio ei ole null
				if (hit.rigidbody)//olioilla on rigidbody
				{
				hit.rigidbody.AddExplosionForce(power, explosionPos, radius, up);
				}
			
					if(rajayta){
						int tayte = 0;
						float dis = Vector3.Distance(explosionPos, hit.transform.position);
					
						// With vaurio 0 the amount is 3 inside half the radius, else 1. Otherwise,
						// e.g. with vaurio 20 and radius 8, a distance under 2 gives 20, under 4
						// gives 20/8 = 2 by integer division, and farther gives 1.
						if(vaurio == 0){
							if(dis < radius/2)
								tayte = 3;
							else
							tayte = 1;
						}else {
							
							if(dis < radius/4)
								tayte = vaurio;
							else{
								if(dis < radius/2){
									tayte = Mathf.FloorToInt(vaurio/8);
								}else{
									tayte = 1;
								}										
							}
						}
						
						hit.SendMessageUpwards("sytyta", tayte, SendMessageOptions.DontRequireReceiver);
				
					}
			}
	    }
	}
}
