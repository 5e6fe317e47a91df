/*
 * Keeps the light and sound off until vilku is called. From then on, Update plays the sound and
 * switches the light on and off.
 */
using UnityEngine;

public class vilkuta : MonoBehaviour {

public GameObject valo;
public float vilkkuu;
public float aika;
public tormaysCore skripti;
   

//Metodien määrittely

	public virtual void  Start (){
		if (this.gameObject.audio != null) this.gameObject.audio.Stop();
		if (this.gameObject.light != null) this.gameObject.light.enabled = false;
	}

	public virtual void  Update (){
		if (vilkkuu>0) {
			if ((this.gameObject.audio !=null) && (!this.gameObject.audio.isPlaying)) this.gameObject.audio.Play();
			aika+=Time.deltaTime;
			// With vilkkuu set to 1 by vilku, the light switches about once per second. Resetting
			// aika to zero drops the leftover fraction.
			if (aika > vilkkuu) {
				aika = 0;
				if (this.gameObject.light.enabled) this.gameObject.light.enabled=false;
				else this.gameObject.light.enabled=true;
			}
		}
		
	}
	
	public virtual void vilku() {
		vilkkuu=1;
		
	}
}
