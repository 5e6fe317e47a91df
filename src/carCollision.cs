/*
 * Turns particle hits on the car into mesh dents through carDamageOma. OnParticleCollision skips
 * two gun emitters, plays the hit sound at the shared fx volume and hands the emitter to
 * osumaKasittely. That method reads the emitter's collision events, briefly overrides the damage
 * script's deform settings by emitter name, dents the mesh at each intersection and, for two gun
 * types, spawns a short-lived hit effect.
 */
using UnityEngine;


[System.Serializable]
public class carCollision : MonoBehaviour {
	public GameObject osuma;
	public carDamageOma skript;

	// Yhteisalue lista asetuksia yms.
	public Yhteisalue yhteisalue;
	/// <summary>
	/// Difficulty scale for deform settings: 0.8 at difficulty 0, 1.0 at 1, 1.1 at any other value.
	/// </summary>
	public float dKerroin;
	
	// ****************************************************
	// Alla checki, että tuodaanko emeneekö event listaan:
	// ****************************************************
	ParticleSystem.CollisionEvent[] collisionEvents = new ParticleSystem.CollisionEvent[16];

	// Rigidbodyn CoM havaitseminen (siiret yms.)
	Transform target;
	
	public virtual void Start ()
	{
		GameObject kohde = null;
		
		// havaitaan com. rigiddbodia varten:
		kohde = GameObject.Find ("CoM");
		target = kohde.transform;
		
		
		// Yhteisalue haun tilalle uusi GameObject find:
		kohde = GameObject.Find ("Yhteisalue(Clone)");
		if (kohde != null ) 
		{		    
			yhteisalue = (Yhteisalue)kohde.GetComponent (typeof (Yhteisalue));

			if (yhteisalue != null)
			{
				if (this.audio != null) 
					this.audio.volume = yhteisalue.fx_volume;

				if (yhteisalue.difficulty ==0)
					dKerroin = 0.8f;
				else if (yhteisalue.difficulty ==1)
					dKerroin = 1.0f;
				else
					dKerroin = 1.1f;
			}
		}		
	}
	
	public virtual void osumaKasittely (GameObject other)
	{
		Vector3 kohta=new Vector3 ();
		Vector3 nopeus=new Vector3 ();
		ParticleSystem psys = null;

		psys = (ParticleSystem) other.GetComponent (typeof (ParticleSystem));
		
		// onko partikkeli:
		if (psys != null )
		{
			int numCollisionEvents = psys.safeCollisionEventSize;
			
			// Grows the reused event buffer to safeCollisionEventSize so GetCollisionEvents can
			// fit every event; it never shrinks.
			if (collisionEvents.Length<numCollisionEvents)
				 collisionEvents = new ParticleSystem.CollisionEvent [numCollisionEvents];
			
			int numCollisionEventsOut = psys.GetCollisionEvents (this.gameObject, collisionEvents);
			
			// Ei deformoituminen kovin jyrkkää, jos tankilta tai tykistöltä¨
			float kertoja = 1.0f;
			// Saves the damage script's settings so they are restored after the loop, limiting the
			// overrides below to this call's dents.
			float sade =skript.maxDeform;
			float sof = skript.deformRadius;
			float mutka = skript.deformNoise;
			
			// Pehmeämpää osumaa:
			if (other.name == "plasma_gun_uusi" || other.name == "enemy_gunu1")
			{
				kertoja =1.0f;
				// For example, at difficulty 2 the factor is 1.1, giving maxDeform 1.32 and
				// deformRadius 1.21.
				skript.maxDeform = 1.2f*dKerroin;
				skript.deformRadius = 1.1f*dKerroin;
				skript.deformNoise = 0.2f;					
			}

			// Tykistöammus, todellisempi rikkoutuma
			if (other.name == "Sade")
			{
				// Sade hits change only size and radius, keeping the script's own noise.
				skript.maxDeform = 1.0f*dKerroin;
				skript.deformRadius = 1.2f*dKerroin;				
			}

			for (int i =0; i< numCollisionEventsOut;i++ )
			{								
				// otetaan x,y,z koordinaatit...(joskus positiivisella y-arvolla)
				kohta = collisionEvents [i].intersection;
				nopeus = collisionEvents [i].velocity;
				
				// Adds the full speed to the upward part, so velocity (0,0,10) becomes (0,10,10)
				// and the dent force tilts upward.
				if (other.name == "plasma_gun_uusi" || other.name == "enemy_gunu1"  )
					nopeus.y = nopeus.y + collisionEvents [i].velocity.magnitude;
				
				if (skript != null)
					skript.DeformMeshParticle (kohta, nopeus*kertoja, collisionEvents [i].collider,other.name);			
				
				
				// koska deformoidut kappaleet harvennettu pois, emme spawnaa efektiä ihan jokaisen uuden particlen collisionissa;
				// plasma- ja enemy gun ovat tässä sallittuja...
				GameObject ob;
				
				if (other.name == "plasma_gun_uusi" || other.name == "enemy_gunu1" )
				{
					if (osuma != null)
					{
						ob = Instantiate (osuma, kohta, this.gameObject.transform.rotation) as GameObject;
						
						if (ob.audio != null && yhteisalue != null)
							ob.audio.volume = yhteisalue.fx_volume;

						// Parenting to the car makes the effect move with it until it is destroyed
						// after one second.
						ob.transform.parent =transform;
						
						Destroy (ob, 1.0f);	
					}
				}
			}
						
			skript.maxDeform = sade;
			skript.deformRadius = sof;
			skript.deformNoise = mutka;		
		}	
	}

	public virtual void OnParticleCollision (GameObject other)	
	{
		if (other.name == "Gun_auto_uusi" || other.name == "Gun_auto_shotgun")
			return;

		if (this.audio != null)
		{
			if (yhteisalue != null)
				this.audio.volume = yhteisalue.fx_volume;

			this.audio.Play();
		}
		osumaKasittely (other);
	}
}

/// <summary>
/// Serializable record pairing a contact point and normal with a collider.
/// </summary>
[System.Serializable]
public class contact{	// Contact points
	public Vector3 point;
	public Vector3 normal;
	public Collider tCollider;
}
