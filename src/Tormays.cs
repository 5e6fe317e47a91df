using UnityEngine;

[System.Serializable]
public class Tormays : MonoBehaviour {
	// Tuhoutuvan esineen ohjaus.
	//
	// Myös esineen ääni ja rikkoutumisefekti.

	// tarvittava nopeus, että rikkoutuu nytkin:
	public float raja;
	
	// törmäyksen voima, jos ollaan jo liikkeessä:
	public float nopeus;
	
	// rikkoutunut versio:
	public GameObject rajahdys;

	// vaihtoehtoisesti alle pienemmät palaset:
	public GameObject[] osat;

	// osumaefekti:
	public GameObject osuma;

	// tuleeko tuli efekti, jos paljon osumia:
	public GameObject tuli;

	// montako kertaa osuttu viime aikoina:
	public int hitCount;

	// montako osumaa tarvitaan todelliselle rikkoutumiselle:
	public int hitKestavyys;

	// syty-efektin sisältävä gameObject, joka kaikki tulevat objektit ovat lapsia
	public GameObject tuliParticle;

	// savu random ajastimella:
	public GameObject savu;

	// ajalakuri räjähtämisen viivästämiseksi:
	public float aika;
	public float paloaika;

	// mitä asetta käytetään:
	public int ase;

	// scripti, josta voidaan pyytää mm. pelaajan nopeus:
	public liikutaAutosIxberel skripti;
	public enemyMoveMenu skr2;
	public carDamageOma skrDamage;
	public RecourcePool skrRP;

	// nopeus alussa:
	public float alkuNopeus;
	public float alkuaika;	

	// Yhteisalue lista asetuksia yms.
	public GameObject yhteis;
	public Yhteisalue yhteisalue;
	public bool rajahtanyt;
	public GameObject varjo;

	// ****************************************************
	// Alla checki, että tuodaanko emeneekö event listaan:
	// ****************************************************
	ParticleSystem.CollisionEvent[] collisionEvents = new ParticleSystem.CollisionEvent[16];

	public virtual void Awake ()
	{
	}

	public virtual void Start ()
	{
		GameObject kohde = null;

		// neliöinti nollana? :
		if (raja == 0) 
			raja =1.0f;

		// Jottei unohtunut heittää bugin metsään:
		if (hitKestavyys == 0)
			// 3 osumaa kestää:
			hitKestavyys = 3;


		rajahtanyt = false;
		tuliParticle = null;
		aika =0.0f;

		// Only an unset burn time is randomised, so each obstacle burns for its own 2.5 to 5
		// seconds before exploding.
		if (paloaika == 0.0f)
			paloaika = Random.Range (2.5f, 5.0f);

		// Without a saved weapon choice the weapon index starts at 0.
		if (PlayerPrefs.HasKey("ase") == true)
			ase = PlayerPrefs.GetInt ("ase");
		else
			ase =0;

		// lisätty skriptin haku:
		kohde = GameObject.Find ("L200-FBX_oma");
		if (kohde != null)
		{
			// Both car scripts stay null when the car object is not found; the trigger then does
			// not dent the car.
			skripti = (liikutaAutosIxberel) kohde.GetComponent (typeof (liikutaAutosIxberel));
			skrDamage = (carDamageOma) kohde.GetComponent (typeof (carDamageOma));
		}

		skr2 = (enemyMoveMenu) this.GetComponent (typeof (enemyMoveMenu));

		kohde = GameObject.Find ("recourcePool");
		if (kohde != null)
			skrRP = (RecourcePool) kohde.GetComponent (typeof (RecourcePool));



		// Yhteisalue haun tilalle uusi GameObject find:
		kohde = GameObject.Find ("Yhteisalue(Clone)");
		if (kohde != null ) 
		{		    
			// Audio volume follows the shared settings object only if it already exists when this
			// object starts.
			yhteisalue = (Yhteisalue)kohde.GetComponent (typeof (Yhteisalue));

			if (this.gameObject.audio != null) 
				this.gameObject.audio.volume = yhteisalue.fx_volume;
		}


	}

	public virtual void Update ()
	{
		// The start speed is cleared once it has been set for more than one second of accumulated
		// frame time.
		if (alkuNopeus > 0) 
		{

			alkuaika = alkuaika + Time.deltaTime;
			if (alkuaika > 1.0f)
				alkuNopeus = 0;
		}		

		// palamaan vain kuluvuselta ja jonkun aikaa:
		if (tuli != null && hitCount > 0)
		{
			aika = aika + Time.deltaTime;
			if (aika > paloaika)
				rajahda ();
		}

		// liian monta osumaa tapahtunut, räjähtää
		if (hitCount > hitKestavyys)
		{
			if (rajahdys != null ||osat.Length >0)
				rajahda ();
		}

		if (tuliParticle != null )
		{
			// A fire effect that has been deactivated is switched back on every frame.
			if (tuliParticle.activeSelf == false)
				tuliParticle.SetActive (true);
		}
	}

	public virtual void asetaAse (int a)
	{
		ase = a;
	}
	
	public virtual void OnCollisionEnter (Collision collision )
	{		
		// soitetaan ääni, jos vaikuttava nopeus riittävä.
		// ja asetus sallii ääniefektit:

		// The relative speed is stored so it can be compared with the threshold below.
		nopeus = collision.relativeVelocity.magnitude;
		
		// relatiivinen nopeus, joka riittävä samalla ääniefekti sallittu
		if (nopeus > raja && this.gameObject.audio != null
			 && this.gameObject.audio.enabled)
		{

			if (yhteisalue != null)
				this.gameObject.audio.volume = yhteisalue.fx_volume;

			this.gameObject.audio.Play ();
		}
	}

	// koivun törmäys aiheuttaa kaatumisen ja kolarin efektit:
	public virtual void OnTriggerEnter (Collider other)
	{
		// ei voi särkyä:
		if (this.gameObject.rigidbody != null)
			return;

		Vector3 point = new Vector3 ();

		if ((other.name == "Collider_trigger_etuoikea" 
		    || other.name == "Collider_trigger_etuvasen"
		    || other.name == "Collider_trigger_katto") && skripti != null && skrDamage != null)
		{
			// The car's velocity is turned into the trigger collider's local axes before it is
			// used as the dent direction.
			point = other.transform.InverseTransformDirection (other.attachedRigidbody.velocity) ;

			float mass;
			// Maagista teoriaa:

			if (this.gameObject.rigidbody == null)
				mass = -1.0f;
			else
				mass = this.gameObject.rigidbody.mass;

			float penetr;
			// Dividing by 40 scales the impact value down to a dent length.
			penetr = skripti.laskeTormayksenVaikuttavuus (point.magnitude, mass) / 40.0f;			
			float temp = skrDamage.maxDeform;
			// The dent limit is lowered to 0.5 for this hit only and put back right after, so
			// other hits keep their own limit.
			skrDamage.maxDeform = 0.5f; // Kovapäistä tavaraa	

			skrDamage.DeformMeshParticle (other.transform.position, point * penetr, null, other.name);

			skrDamage.maxDeform = temp;
		}
	}
	public virtual void rajahda ()
	{
		// pelivalyyy nyt tuhoutuvalle:
		Vector3 sijai = this.gameObject.transform.position;
		Quaternion kierto = this.gameObject.transform.rotation;

		// varmistetaan, että ei yritetä räjähtää useita kertoja:
		if (rajahtanyt != true)		
			rajahtanyt = true;
		else
			return;

		// pisteytys:
		if (skripti != null)
			skripti.laskePisteet (this.gameObject.name);

		// kerrallaan paloja instanssentti...
		if (osat.Length > 0)
		{
			GameObject ext = null;

			// tuhotaan tämä provjekti:
			int kork = -10000;

			// hipihiiri :)
			Vector3 alas = this.gameObject.transform.position;
			// The object is moved to y = -10000 before Destroy because Destroy only takes effect
			// at the end of the frame, and it is out of the way until then.
			alas.y = kork;
			this.gameObject.transform.position = alas;

			Destroy (this.gameObject);

			ext = null;
						
			// Each piece spawns at the saved position and rotation, since the object itself has
			// already been moved away.
			for (int i = 0; i < osat.Length; i++)
			{
				if (osat [i] != null)
				{
					ext = Instantiate (osat [i], sijai, kierto) as GameObject;

					if (ext.audio != null)
					{

						if (yhteisalue != null)
							ext.audio.volume = yhteisalue.fx_volume;
						else
							Debug.Log ("Tormays rajahda yhteisalue null !!!!");
					}

					// The pieces are removed after 15 seconds.
					Destroy (ext, 15.0f);
				}
				
			}

		}

		// ei paloita pienemmiksi..
		rajayta (sijai, kierto);

	}
	
	public virtual void rajayta (Vector3 p, Quaternion q)
	{
		// elemnt koordinaatit...
		if (rajahdys !=null )
		{
			GameObject temp  = null;

			// temppi instanssiin, 
			temp = Instantiate (rajahdys, p, q) as GameObject;

			if (temp != null)
			{
				if (temp.audio != null)
				{
					if (yhteisalue != null)
						temp.audio.volume = yhteisalue.fx_volume;
					else
						Debug.Log ("Tormays rajahda  yhteisaue null!?");

				}
				else
					Debug.Log ("Tormays rajahda rajahdys:" + temp.name + " audio null!?");

			}
			else
				Debug.Log ("Tormays rajahda r=null!?");

			// ääni mukana: 
			if (temp != null && temp.audio != null)
				temp.audio.Play ();

			// Destroy accepts a null object here, so a failed spawn does not stop the cleanup
			// below.
			Destroy (temp, 3.0f);

			// poistetaan :		
			if (tuliParticle != null)
				Destroy (tuliParticle);

			if (tuli != null)
				tuli = null;

			if (savu != null)
				savu.SetActive (false);

			// ettei uudelleen palata:			
			rajahdys=null;
			
			// tuhotaan tämä versio... /taaperoolle
			Destroy (this.gameObject);
		}
	}
	
	public virtual void sytyta (int r)
	{
		// Hits add up; r equal to 0 with no fire prefab explodes the object right away.
		hitCount += r;

		if (tuli != null)
		{
			tuliParticle = Instantiate (tuli, transform.position, transform.rotation) as GameObject;
			// The fire is made a child so it moves with the object and is destroyed along with it.
			tuliParticle.transform.parent = transform;
			//  child of project GameObject
			tuliParticle.SetActive (true);
		}
		else
		{
			// texture vaihdon yhteydessä tulijuttuja ja rajahtamistakin. :
			if (r == 0)
				rajahda ();
		}
	}
	
	public virtual void osumaKasittely (GameObject other)
	{
		GameObject ob =null;

		// tömistyspiste:
		Vector3 kohta = new Vector3 ();

		ParticleSystem psys = null;

		psys = (ParticleSystem) other.GetComponent (typeof (ParticleSystem));
		
		// onko partikkeli:
		if (psys != null )
		{
			int numCollisionEvents = psys.safeCollisionEventSize;
			
			// The event buffer only ever grows, to the size the particle system reports as safe.
			if (collisionEvents.Length<numCollisionEvents)
				 collisionEvents = new ParticleSystem.CollisionEvent [numCollisionEvents];
			
			int numCollisionEventsOut = psys.GetCollisionEvents (this.gameObject, collisionEvents);
			
			for (int i =0; i< numCollisionEventsOut;i++ )
			{								
				// otetaan x,y,z koordinaatit...(joskus positiivisella y-arvolla)
				kohta = collisionEvents [i].intersection;
				
				// Salt particles play a pooled sound at each hit point instead of spawning the hit
				// effect.
				if (other.name == "saltEmitter2")
				{
					if ( skrRP != null)
						skrRP.soitaAani (0, kohta);
				}
				else
				{
					
					ob = Instantiate (osuma, kohta, this.gameObject.transform.rotation) as GameObject;				
					ob.particleSystem.Play ();
					
					Destroy (ob, 1.0f);	
				}
			}
		}
	}
	
	/// <summary>
	/// Vertices within 10 units of the hit are pushed by up to 1.5 units, less the farther away
	/// they are, plus a little random noise.
	/// </summary>
	public virtual void DeformMesh (Vector3 point, Vector3 force)
	{
		Transform muutos = null;
		float deformRadius = 10.0f;
		float deformNoise = 0.1f;
		float maxDeform = 1.5f;

		
		// asetaan mesh sekä sen sisältämät tiedot muuttujiin:
		MeshFilter meshFilter =null;
		Mesh mesh  = null;

		meshFilter = (MeshFilter) this.gameObject.GetComponent("MeshFilter");
		
		if (meshFilter == null)		
			return;
		
		mesh = meshFilter.mesh;

		if (mesh == null)		
			return;

		// Järjestys -> taulukot -> position get
		Vector3[] vertices = mesh.vertices;
		muutos = meshFilter.transform;

		// lasketaan velan osumakohta
		Vector3 pointVertexSpace = muutos.InverseTransformPoint(point);		
		Vector3 replaceForce = muutos.InverseTransformDirection(force);

		// A force longer than the limit keeps its direction but is shortened to maxDeform.
		if (replaceForce.magnitude > maxDeform)
			replaceForce = replaceForce.normalized * maxDeform;
		
		// käydään läpi verteksiobjektit yksi kerrallaan.
		// kaikki origon sisällä olevien objektien vertekseissä voidaan tehdä muutosvoimaa
		for (int i = 0; i< vertices.Length; i++)
		{
			float l = (pointVertexSpace - vertices [i]).magnitude; 			
			if (l < deformRadius)
				vertices [i] += (replaceForce * (deformRadius - l) / deformRadius + Random.onUnitSphere * deformNoise);
		}
				
		// renderöintiä koskevat seuraavat funktiot, melko tarpeetonta tuhoutuennihan:
		mesh.vertices = vertices;
		// Normals and bounds are rebuilt so lighting and culling match the moved vertices.
		mesh.RecalculateNormals();
		mesh.RecalculateBounds();
	}	

	public virtual void OnParticleCollision (GameObject other)
	{				
		Rigidbody rigidBody = this.gameObject.rigidbody;
		GameObject ob = null;
		Vector3 testi = new Vector3 ();

		// The car's current weapon overrides the stored one on every particle hit.
		if (skripti != null)
			ase = skripti.ase;


		if (rigidBody !=null)
		{

			if ( other.tag == "AseAuto")
			{
				// ei poistueta vielä etsin suunta ammuksen ja objektin keskipisteiden välillä:
				Vector3 censYhteys =this.transform.position - other.transform.position;

				censYhteys = censYhteys.normalized;

				if (this.gameObject.audio != null && this.gameObject.audio.enabled == true)
					this.gameObject.audio.Play ();

				// Heavier weapons add more hits and push harder, so an obstacle with the default
				// endurance of 3 breaks after two hits from weapon 0 (2 + 2 = 4 > 3) and after one
				// hit from weapons 2 or 3 (5 > 3).
				if (ase == 0)
				{
					// kevyimmillään pärähtää nopeimmin:
					hitCount += 2;
					rigidBody.AddForce (censYhteys * 50000);
				}
				else if (ase == 3)
				{
					// yksinkertainen shotgun..
					hitCount += 5 ;
					rigidBody.AddForce (censYhteys * 100000);	
				}
				else if (ase == 1)
				{
					// Raskaampi ase:
					hitCount += 3 ;
					rigidBody.AddForce (censYhteys * 50000);
				}
				else if (ase == 2)
				{
					// Raskain ase, joka upottelee koppia... :
					hitCount += 5;
					rigidBody.AddForce (censYhteys * 90000);
				}
				if (skr2 != null)
					skr2.osuma = true;

				if (hitCount > hitKestavyys)
				{
					if (rajahdys !=null || osat.Length >0)
					{
						rajahda ();
						return;						
					}
				}

				if (osuma != null)
					osumaKasittely (other);


				// tuhotaan tai syty?
				if (hitCount >=1 && tuli != null)
				{					
					// A new fire effect is spawned on every hit, so repeated hits stack several
					// fire children.
					tuliParticle = Instantiate (tuli, transform.position, transform.rotation) as GameObject;
					tuliParticle.transform.parent =transform;
					//  child of project GameObject
					tuliParticle.SetActive (true);										
				}
			}
		}
		else
		{
			// ei rigidbodyä

			if ( other.tag == "AseAuto")
			{
				if (this.gameObject.audio != null)
					this.gameObject.audio.Play ();

				if (ase == 0)
					hitCount++;
				else if (ase == 1)
					hitCount +=2;
				else if (ase == 2)
					hitCount +=5;
				else if (ase == 3)
					hitCount +=2;
			}

			if (hitCount > hitKestavyys)
			{
				if (rajahdys !=null || osat.Length >0)
				{
					rajahda ();
					return;						
				}
				
			}

			if (osuma != null)
			{
				if (other.particleEmitter != null )
				{
					if (other.particleEmitter.particles !=null)
					{
						if (other.particleEmitter.particles.Length >0)
						{
							// z on etsitysuunta:
							testi.z = other.transform.position.z;
		
							for (int i =0; i< other.particleEmitter.particles.Length; i++)
							{
		
								if (other.particleEmitter.particles [i].position.z > testi.z) 
									testi = other.particleEmitter.particles [i].position;
							}						
						}	
						else
							testi = this.transform.position;
					}

					ob = Instantiate (osuma, testi, this.gameObject.transform.rotation) as GameObject;
		
					Destroy (ob, 1.0f);	

				}
				else
					osumaKasittely (other);


				// tuhotaan tai syty?
				if (other.tag == "AseAuto" && tuli != null)
				{					
					tuliParticle = Instantiate (tuli, transform.position, transform.rotation) as GameObject;						
					tuliParticle.transform.parent =transform;
					//  child of project GameObject
					tuliParticle.SetActive (true);										
				}
			}
		}
	}
}
