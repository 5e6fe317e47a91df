/*
 * Handles a destructible object's reaction to collisions and particle hits. Hits raise hitCount,
 * and once it passes hitKestavyys, rajahda spawns the explosion, breaks the object into pieces and
 * opens the gate once no cores are left. Start fills in defaults and finds scene objects by exact
 * name. OnParticleCollision and sytyta add hits and fire, and Update or a hard collision can
 * trigger rajahda. Setting rajahdys to null inside rajahda keeps Update from calling it again.
 */
using UnityEngine;

public class tormaysCore : MonoBehaviour
{

public float raja;
public float nopeus;
public float pyorii;
public GameObject rajahdys;
public GameObject osuma;
public GameObject [] osat;
public GameObject tuli;
public int hitCount;
public int hitKestavyys;
public GameObject tuliParticle;
public GameObject savu;
public float aika;
public float paloaika;
public int ase;
public liikutaAutosIxberel skripti;
public GameObject powerLine;
public GameObject portti;
public GameObject anim;
public GameObject lightCore;
public int vilkkumaan;
public GameObject alus;
public GameObject [] coret;
public bool loppuPortti;
public Yhteisalue yhteisalue;

	public virtual void  Start (){
		// Zero counts as unset. With the default hitKestavyys of 3, the fourth one-point hit
		// explodes, because the check is strictly greater.
		if (raja==0) raja = 1;
		if (hitKestavyys==0) hitKestavyys = 3;
		tuliParticle = null;
		aika = 0;
		paloaika=Random.Range(2.5f,5f);
		
		// The stored value is only a starting point: OnParticleCollision overwrites ase from
		// skripti on every hit when skripti is found.
		if (PlayerPrefs.HasKey("ase")) ase = PlayerPrefs.GetInt("ase");
		else ase = 0;
		
		GameObject kohde = null;
    	// If no object has this exact name, skripti stays null and no score is counted on
    	// destruction.
    	kohde = GameObject.Find("L200-FBX_oma");
    	if (kohde != null) skripti = kohde.GetComponent<liikutaAutosIxberel>();
    	
    	kohde = GameObject.Find("Yhteisalue(Clone)");
    	if (kohde != null)  {
    		yhteisalue = kohde.GetComponent<Yhteisalue>();
    		if (this.gameObject.audio != null)
    			this.gameObject.audio.volume = yhteisalue.fx_volume;	
    	}
    		
    	// A mothership set in the inspector is kept. Otherwise the episode 1 ship is tried before
    	// episode 2.
    	if (alus==null) {
    		kohde = GameObject.Find("Mothership_ep1(Clone)");
    		if (kohde!=null) alus=kohde;
    		else {
    			kohde = GameObject.Find("Mothership_ep2(Clone)");
    			if (kohde!=null) alus=kohde;    			
    		}
    	}
	}

	public virtual void  Update (){
		if (hitCount>hitKestavyys) if (rajahdys!=null) rajahda();
		// pyorii is in degrees per second, around the object's own z axis.
		if (pyorii > 0) this.gameObject.transform.Rotate(Vector3.forward * Time.deltaTime * pyorii);	
	}
	

	public virtual void asetaAse (int x){
		ase = x;
	}
	
	public virtual void  OnCollisionEnter ( Collision collision  ){
		nopeus=collision.relativeVelocity.magnitude;
		// The sound plays only when the relative speed is above raja, so light touches stay
		// silent.
		if (nopeus > raja) {
			if (this.gameObject.audio != null)
	    		this.gameObject.audio.Play();

		}
		
		// A contact faster than 10 from a collider named "Left_Front" destroys the object at once.
		// The three named crates are exempt.
		if (nopeus>10) if (collision.collider.name == "Left_Front") if (gameObject.name != "laatikko2") 
		if (gameObject.name != "laatikko3") 
		if (gameObject.name != "laatikko1") rajahda();		
	}

	public virtual void  rajahda (){
		if (vilkkumaan!=0) {
			GameObject[] viesti = null;
			viesti = GameObject.FindGameObjectsWithTag("Vilkkuvalo");
			for (int i = 0; i < viesti.Length; i++) viesti[i].SendMessage("vilku");
		}
		
		// Destroy only takes effect at the end of the frame, so the rest of this method still
		// runs. Each piece prefab is replaced in osat by its instance. The push goes to the
		// Rigidbody on each instance's first child, with force 50,000,000 and radius 25.
		if (osat.Length>0) {
			Destroy (this.gameObject);
			for (int i=0;i<osat.Length;i++) if (osat[i]!=null) osat[i] = (GameObject)Instantiate(osat[i], transform.position, transform.rotation);
			for (int i=0;i<osat.Length;i++) if (osat[i]!=null) osat[i].transform.GetChild(0).rigidbody.AddExplosionForce(50000000,   transform.position, 25, 0);
		}
		
		if (coret.Length > 0) {
			// This stays true only if every entry in coret is null, meaning all cores are gone.
			// For example, with three cores and one still present, the gate stays.
			bool onkoCoreja=true;
			for (int i=0;i<coret.Length;i++) if (coret[i] != null)
				 onkoCoreja=false;
			
			if (onkoCoreja) {	
				if (alus!=null) if (loppuPortti==true) alus.BroadcastMessage("lahto");
				Destroy(portti);			
			}
		} else {
			if (alus!=null) if (loppuPortti==true) alus.BroadcastMessage("lahto");
			Destroy(portti);
		}
		
		
		if (rajahdys!=null) {
			GameObject uusiRajahdys = null;
			uusiRajahdys = (GameObject)Instantiate(rajahdys, transform.position, transform.rotation);
			// The explosion sound follows the shared effects volume.
			uusiRajahdys.audio.volume = yhteisalue.fx_volume;
			uusiRajahdys.audio.Play();
			if (tuliParticle!=null) Destroy(tuliParticle);
			// Each hit lit a fire of its own as a child of this object, so all of them are put out.
			if (tuli!=null) foreach (Transform lapsi in transform) if (lapsi.name==tuli.name+"(Clone)") Destroy(lapsi.gameObject);
			// Clearing tuli stops later hits from lighting new fires.
			if (tuli!=null) tuli = null;
			if (savu != null) savu.SetActive(false);
			rajahdys=null;
			Destroy(powerLine);
			Destroy(anim);
			Destroy(lightCore);
			if (this.gameObject.audio != null) {
				this.gameObject.audio.loop = false;
				this.gameObject.audio.enabled = false;
			}			
			if (this.gameObject.light != null) this.gameObject.light.enabled = false;
			// Only these names are scored and removed. Any other object stays in place as a wreck
			// with its sound, light and effects turned off.
			if ((name=="tynnyri") || (name=="laatikko1") || (name=="laatikko2") ||  (name=="laatikko3")  || (name=="probe") || (name=="probe(Clone)") || (name=="barrelM1") || (name=="crate") || (name=="enemy(Clone)")) {
				if (skripti!=null) skripti. laskePisteet(this.gameObject.name);
				Destroy(this.gameObject);
			}
				
		}
	}
	
	public virtual void  sytyta (){
		// Adds one hit no matter which weapon is used, plus a fire parented to this object.
		hitCount+=1;
		if (tuli!=null) {
			tuliParticle = (GameObject)Instantiate(tuli, transform.position, transform.rotation);
			tuliParticle.transform.parent = this.transform;
		}
	}
	
	/// <summary>
	/// This is a reused buffer. It is enlarged when the particle system reports a larger safe size.
	/// </summary>
	private ParticleSystem.CollisionEvent[] collisionEvents = new ParticleSystem.CollisionEvent[16];

	public virtual void  OnParticleCollision ( GameObject other  ){
	
		GameObject p;
		Vector3 v = default(Vector3);
		
		if (skripti!=null) ase = skripti.ase;
		else Debug.Log("Tormays OnParticleCollision: SKRIPTI=NULL !!! ase="+ase);

		// Only these three emitters do damage. Weapons 0 and 2 add 1, weapon 1 adds 2, weapon 3
		// adds 5, and any other value adds nothing. For example, with hitKestavyys 3, one weapon-3
		// hit gives 5 > 3, which explodes the object.
		if ((other.name=="Gun_auto") || (other.name=="Gun_auto_uusi") || (other.name=="Gun_auto_shotgun")) {
			if (ase==0) hitCount+=1;
			else if (ase==1) hitCount+=2;
			else if (ase==2) hitCount+=1;
			else if (ase==3) hitCount+=5;
		}
	
		if (hitCount>hitKestavyys && rajahdys!=null) rajahda(); else {
				
			if (osuma!=null) {		
			
				// Legacy emitters put the effect at one point. A ParticleSystem gives one effect
				// per reported intersection.
				if (other.particleEmitter != null) {				
					// The hit effect is placed at the particle with the largest z, starting from
					// the emitter's own z. With no particles, or none beyond the emitter, it
					// appears at this object.
					if (other.particleEmitter.particles!=null) if (other.particleEmitter.particles.Length>0) {
						v = other.transform.position;
						for (int i=0; i<other.particleEmitter.particles.Length; i++) if (other.particleEmitter.particles[i].position.z > v.z) v = other.particleEmitter.particles[i].position;
						if (v == other.transform.position) v = transform.position;
					} else v = transform.position;

					p = (GameObject)Instantiate(osuma, v, transform.rotation);
					// Each hit effect is removed after one second.
					Destroy(p, 1.0f);
				
				} else {
					
					ParticleSystem particleSystem = null;
					particleSystem = other.GetComponent<ParticleSystem>();
		
					if (particleSystem != null) {
						int safeLength = particleSystem.safeCollisionEventSize;
						if (collisionEvents.Length < safeLength)
							collisionEvents = new ParticleSystem.CollisionEvent[safeLength];

						// The return value is how many entries were filled, so only those are
						// read.
						int numCollisionEvents = particleSystem.GetCollisionEvents(this.gameObject, collisionEvents);
						
						for (int i=0; i<numCollisionEvents; i++) {
							v = collisionEvents[i].intersection;
							p = (GameObject)Instantiate(osuma, v, transform.rotation);
							Destroy(p, 1.0f);
						}
					}
				}
			}
			
			// tuliParticle keeps only the newest fire. Earlier fires stay as children, which is
			// why rajahda searches the children by name.
			if (hitCount>=1) if (tuli!=null) {
				tuliParticle = (GameObject)Instantiate(tuli, transform.position, transform.rotation);
				tuliParticle.transform.parent = this.transform;				
			}
		}

	}
}
