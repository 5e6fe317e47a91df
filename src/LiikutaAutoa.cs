using UnityEngine;

[System.Serializable]
public class LiikutaAutoa : MonoBehaviour
{
	public		WheelCollider takapyoraVasen;//wheel collider objects
	public		WheelCollider takapyoraOikea;//wheel collider objects
	public		WheelCollider etupyoraVasen;//wheel collider objects
	public		WheelCollider etupyoraOikea;//wheel collider objects
	public		Transform wheelFL;// wheel transforms, a 3d representation of the wheel collider objects
	public		Transform wheelFR;// wheel transforms, a 3d representation of the wheel collider objects
	public		Transform wheelRL;// wheel transforms, a 3d representation of the wheel collider objects
	public		Transform wheelRR;// wheel transforms, a 3d representation of the wheel collider objects
	public	GameObject nayttoPrefab;
	public 	GUIText naytto_nopeus;// in our gui display, this is the speed of the car
	public 	GUIText naytto_kiihtyvyysanturi;
	public 	GUIText naytto_kierrokset;
	public 	GUIText naytto_maassa;
	public 	GUIText naytto_pisteet;
	public 	GUIText naytto_matka;
	public	GUITexture naytto_reload;
	public	GUITexture naytto_exit;
	public	GUITexture naytto_menu;
	public	GUITexture naytto_shoot;
	public	GUITexture naytto_kaasu;
	public	GUITexture naytto_jarru;
	public	Transform naytto_gas_mittari; //mittari gas
	public	Transform naytto_temp_mittari;// vauriomittari
	public 	Transform naytto_gas_mittari2;
	public 	Transform naytto_temp_mittari2;
	public	GameObject mittaritPrefab;
	public	GameObject mittari;
	public	ParticleEmitter gun;
	public GameObject weapon;// pelin aikana valittu ase
	public GameObject weapon1;// perusase
	public GameObject weapon2; // rocket
	public GameObject weapon3;// nopea tuli
	public GameObject weapon4;// sverdi?
	public int 	minSteer=-25;//limitng the max turning angle of the wheel
	public int 	maxSteer=25;//limitng the max turning angle of the wheel
	public float	sdelta=1f;//changes in turning angle for each iteration
	public float 	smuutos;
	public int 	maxSpeed=150;// speed of the car (controlled manually)
	public int 	maxTorque=150;// speed of the car (controlled using torque)
	public	float 	speed; //default speed of the car
	public	float	aanikerroin=1;// skaalaa moottorin aanta
	public	float	curSteer;// current value of the steering angle
	public	AudioClip moottoriKay;
	public	AudioClip moottoriKaasua;
	public 	AudioClip tormaysAaniPieni;
	public 	AudioClip tormaysAaniKeski;
	public 	AudioClip tormaysAaniSuuri;
	public 	AudioClip aseAani;
	public	AudioSource	aaniLahde;
	public	AudioSource	aaniLahdePieni;
	public	AudioSource	aaniLahdeKeski;
	public	AudioSource	aaniLahdeSuuri;
	public	AudioSource	aanilahdeBell;
	public int verti;// vertikaali liike
	public int shoot;// ammutaan
	public int ase; // valittu ase 0 normi 1 raketti 2 nopeampi laukaus 3 sverdi
	float aseAika = 1f;
	float aika;
	public float damage;// vaurio, autoon tulee savua
	public float gasoline;// bensa
	public int phase;// vaurion vaihe
	public int prev_phase;
	public GameObject savuValkoinen;// 20% vaurio
	public GameObject savuMusta;// 40% vaurio
	public GameObject savuMustempi ;// 60% vaurio
	public GameObject savuTuli ;// 80% vaurio
	public GameObject savuTuli_loppu;//100% loppu
	public GameObject rajahdys; // rajahdys
	public GameObject tormays_rajahdys;// pieni rajahdys tormayksen merkki
	public GameObject valo;// rajahdyksen valo
	public 	int pisteet; // saadut pisteet
	public 	float 	matka; // mita on jo ajettu
	public	float alku_paikka;// alkupaikka
	public GameObject highway;
	public	highwayDrive2 script;

	public float velocityAlku;
	public string velocityName;

	//=========================================
	public virtual void Start() {
		//aloitus
		curSteer = 0;
		// An empty clip marks the engine as silent until the first throttle input.
		gameObject.audio.clip = null;
		// The centre of mass is moved to the car's origin, which changes how easily it rolls over.
		gameObject.rigidbody.centerOfMass = new Vector3 (0, 0, 0);
		// nopeusmittarin koordinaatit ruudun koon mukaan
		int yla = -Screen.height / 2;
		int vasen = -Screen.width / 2;
		int oikea = Screen.width / 2;
		GameObject kohde;
		Rect inset;
		Vector2 offset;
		// ampumisnapin asemointi
		inset = naytto_shoot.pixelInset; inset.x = vasen + 10; naytto_shoot.pixelInset = inset;
		// mittari gas osoitin
		kohde  = GameObject.Find("viisari1");
		naytto_gas_mittari =kohde.transform;
		kohde  = GameObject.Find("viisari2");
		naytto_temp_mittari =kohde.transform;
		//===============================
		// Gas interface
		kohde = GameObject.Find("Poljin_jarru");
		if (kohde != null) naytto_jarru = kohde.guiTexture;
		else print("LiikutaAutoa Start POLJIN_JARRU EI LÖYDY!!!");

		kohde = GameObject.Find("Naytto_matka");
		naytto_matka = kohde.guiText;

		kohde = GameObject.Find("Naytto_pisteet");
		naytto_pisteet = kohde.guiText;

		// kaasupolkimen asemointi
		kohde = GameObject.Find("Poljin_kaasu");
		if (kohde != null) naytto_kaasu = kohde.guiTexture;
		else print("LiikutaAutoa Start POLJIN_KAASU EI LÖYDY!!!");

		kohde = GameObject.Find("icon_replay50x50");
		naytto_reload = kohde.guiTexture;

		kohde = GameObject.Find("icon_exit50x50");
		naytto_exit = kohde.guiTexture;

		kohde = GameObject.Find("icon_valikkoon50x50");
		naytto_menu = kohde.guiTexture;

		kohde = GameObject.Find("shoot_button");
		naytto_shoot = kohde.guiTexture;

		// Gas sits in the bottom right corner, 100 pixels from the edge, and the brake in the
		// bottom left; menu, reload and exit sit 100 pixels apart around the middle.
		inset = naytto_kaasu.pixelInset; inset.x = Screen.width - 100; naytto_kaasu.pixelInset = inset;
		inset = naytto_kaasu.pixelInset; inset.y = 0; naytto_kaasu.pixelInset = inset;
		// jarru poljin asemointi
		inset = naytto_jarru.pixelInset; inset.x = 0; naytto_jarru.pixelInset = inset;
		inset = naytto_jarru.pixelInset; inset.y = 0; naytto_jarru.pixelInset = inset;
		// ammus asemointi
		inset = naytto_shoot.pixelInset; inset.x = 0; naytto_shoot.pixelInset = inset;
		inset = naytto_shoot.pixelInset; inset.y = 150; naytto_shoot.pixelInset = inset;
		// reload asemointi		
		inset = naytto_reload.pixelInset; inset.x = Screen.width / 2; naytto_reload.pixelInset = inset;
		inset = naytto_reload.pixelInset; inset.y = 0; naytto_reload.pixelInset = inset;
		// Exit to OS
		inset = naytto_exit.pixelInset; inset.x = Screen.width / 2 + 100; naytto_exit.pixelInset = inset;
		inset = naytto_exit.pixelInset; inset.y = 0; naytto_exit.pixelInset = inset;
		// Menu valinta
		inset = naytto_menu.pixelInset; inset.x = Screen.width / 2 - 100; naytto_menu.pixelInset = inset;
		inset = naytto_menu.pixelInset; inset.y = 0; naytto_menu.pixelInset = inset;
		// tekstien sijoittelut
		offset = naytto_pisteet.pixelOffset; offset.x = 0; naytto_pisteet.pixelOffset = offset;
		offset = naytto_pisteet.pixelOffset; offset.y = Screen.height; naytto_pisteet.pixelOffset = offset;
		//
		offset = naytto_matka.pixelOffset; offset.x = Screen.width - 150; naytto_matka.pixelOffset = offset;
		offset = naytto_matka.pixelOffset; offset.y = Screen.height; naytto_matka.pixelOffset = offset;
		// Bullet emission
		gun.emit = false;
		if (naytto_nopeus != null) {
			offset = naytto_nopeus.pixelOffset; offset.x = vasen; naytto_nopeus.pixelOffset = offset;
		}//if
		if (naytto_kiihtyvyysanturi != null) {
			offset = naytto_kiihtyvyysanturi.pixelOffset; offset.x = vasen; naytto_kiihtyvyysanturi.pixelOffset = offset;
		}//if
		if (naytto_kierrokset != null) {
			offset = naytto_kierrokset.pixelOffset; offset.x = vasen + 100; naytto_kierrokset.pixelOffset = offset;
			offset = naytto_kierrokset.pixelOffset; offset.y = yla + 20; naytto_kierrokset.pixelOffset = offset;
		}//if
		if (naytto_maassa != null) {
			offset = naytto_maassa.pixelOffset; offset.x = vasen; naytto_maassa.pixelOffset = offset;
		}//if
		// kolari initialisation
		damage = 0;
		phase=0;
		prev_phase = phase;
		gasoline = 100;

		savuValkoinen.SetActive(false);
		savuMusta.SetActive(false);
		savuMustempi.SetActive(false);
		savuTuli.SetActive(false);
		savuTuli_loppu.SetActive(false);
		rajahdys.SetActive(false);
		//
		if (aaniLahdeSuuri != null) { aaniLahdeSuuri.minDistance=50; }
		if (aaniLahdeKeski != null) { aaniLahdeKeski.minDistance=50; }
		if (aaniLahdePieni != null) { aaniLahdePieni.minDistance=50; }
		// saadut pisteet edellisesta pelista
		pisteet = PlayerPrefs.GetInt("pisteet"); 
		// alkupaikka
		matka =0;
		alku_paikka = transform.position.z;

		// aloitus ase palautetaan edellisestä toteutuksesta
		if (PlayerPrefs.HasKey("ase")) ase = PlayerPrefs.GetInt("ase");
		else ase = 0;

		// tie scriptin haku
		GameObject tiehaku = GameObject.Find("tie_highway(Clone)");
		if (tiehaku == null)tiehaku = GameObject.Find("tie_kaupunki(Clone)");
		if (tiehaku == null)tiehaku = GameObject.Find("tie_motherShip(Clone)");
		script = 
			(highwayDrive2)tiehaku.GetComponent(typeof(highwayDrive2));

		// aseet
		asetaAse(ase);
	}
	
	//Drive method manipulates the wheel collider and translate them to their 3d wheel counterpart.
	public virtual void Update() { 
		// Nopeuden haku
		speed = gameObject.rigidbody.velocity.magnitude;

		// Keyboard setup
		verti = 0;
		shoot = 0;
		//Keyboard interface - translating user key input to to wheel collider output (motorTorque)
	    if (Input.GetKey(KeyCode.UpArrow)) {	verti = 1;
		} else { if (Input.GetKey(KeyCode.DownArrow)) { verti = -1;
			}}

		if (Input.GetKeyDown(KeyCode.LeftControl)) { shoot = 1; }
		if (Input.GetKey(KeyCode.LeftControl)) {
			// Only weapons 2 and 3 fire while the key is held; the others fire once per press
			// through GetKeyDown above.
			if (ase == 3 || ase == 2) {
				// A held key for the rapid weapons fires one shot, then adds the frame times until
				// more than 0.1 seconds have passed; this gives about ten shots a second whatever
				// the frame rate.
				if (aseAika > 0.1f) 
				{ shoot =1;
					aseAika = 0;
				}else{aseAika += Time.deltaTime;
				}
			}// if ase
		}// ctrl

		// ### Touches 
		foreach(Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {
					if (naytto_reload.HitTest(touch.position)) {
						// Before reload, save the points
						PlayerPrefs.SetInt("pisteet", pisteet);
						PlayerPrefs.Save();
						Application.LoadLevel(Application.loadedLevel);
					}
					if (naytto_exit.HitTest(touch.position)) {
						PlayerPrefs.SetInt("pisteet", pisteet);
						PlayerPrefs.Save();
						Application.Quit();
					}

					if (naytto_menu.HitTest(touch.position)) {
						PlayerPrefs.SetInt("pisteet", pisteet);
						PlayerPrefs.Save();
						Application.LoadLevel(0);
					}
					
					if (naytto_shoot.HitTest(touch.position)) {
						shoot=1;
					}
				} // if (touch.phase == TouchPhase.Began) 
				if (touch.phase == TouchPhase.Began
				    || touch.phase == TouchPhase.Stationary 
					|| touch.phase == TouchPhase.Moved){
					// The gas pedal wins when a touch hits both pedals; several fingers are read
					// in turn, so the last touch decides.
					if (naytto_kaasu.HitTest(touch.position)) verti =1;
					else if (naytto_jarru.HitTest(touch.position)) verti =-1;

					if ((ase == 3 || ase == 2)) {
						 if (naytto_shoot.HitTest(touch.position)) {
							// This uses the same timer as the key, so holding the touch button and
							// the key together does not fire faster.
							if (aseAika > 0.1f) 
							{ shoot =1;
								aseAika = 0;
							}else{aseAika += Time.deltaTime;
							}
						}// if ( naytto shoot )
					}// if ase
				}// if ((touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)

				// Lifting any finger stops the drive, even if another finger is still on a pedal.
				if (touch.phase == TouchPhase.Ended) { 
					verti = 0; }
		} // foreach 

		if (shoot == 1) {
			gun.worldVelocity = 150* transform.forward ;
			gun.Emit(1);
			aaniLahde.audio.Play();
		}else gun.emit = false;

		// Vertikaali liike
		if (verti == 1) {
			
			// speed is the size of the velocity and never negative, so the same cap holds in reverse.
			if (speed < maxSpeed) {
				if (takapyoraOikea != null) { 
					takapyoraOikea.motorTorque = maxTorque; 
					takapyoraVasen.motorTorque = maxTorque;
				}
				// etupyörä veto
				if (etupyoraOikea != null) {
					etupyoraOikea.motorTorque = maxTorque; 
					 etupyoraVasen.motorTorque = maxTorque;
				}
			}else{
				if (takapyoraOikea != null) { 
					takapyoraOikea.motorTorque = 0; 
					takapyoraVasen.motorTorque = 0;
				}
				if (etupyoraOikea != null) { 
					etupyoraOikea.motorTorque = 0; 
					etupyoraVasen.motorTorque = 0;
				}

			}
			// The engine clip is set only when the clip is empty; Start empties it so that the
			// first throttle input starts the loop.
			if (gameObject.audio.clip == null) {
				gameObject.audio.clip = moottoriKay;
				gameObject.audio.Play();
				gameObject.audio.loop = true;
			}// if		
		 }else
		if (verti == -1) {// peruuttaminen 
			if (speed < maxSpeed) {
				if (takapyoraOikea != null) {
					takapyoraOikea.motorTorque = -maxTorque; 
					takapyoraVasen.motorTorque = -maxTorque;
				}
				if (etupyoraOikea != null) { 
			    	etupyoraOikea.motorTorque = -maxTorque; 
			    	etupyoraVasen.motorTorque = -maxTorque;
				}
			}else{
				if (takapyoraOikea != null) { 
					takapyoraOikea.motorTorque = 0; 
					takapyoraVasen.motorTorque = 0;
				}
				if (etupyoraOikea != null) { 
					etupyoraOikea.motorTorque = 0; 
					 etupyoraVasen.motorTorque = 0;
				}

			}

			if (gameObject.audio.clip == null) {
				gameObject.audio.clip = moottoriKay;
				gameObject.audio.Play();
				gameObject.audio.loop = true;
			}// if
			
		}else{
			if (takapyoraOikea != null) { 
				takapyoraOikea.motorTorque = 0; 
				takapyoraVasen.motorTorque = 0;
			}
			if (etupyoraOikea != null) { 
				etupyoraOikea.motorTorque = 0; 
				etupyoraVasen.motorTorque = 0;
			}

		}//if

		if (naytto_kiihtyvyysanturi != null) 
				naytto_kiihtyvyysanturi.text = "Kiityvyys x="+Input.acceleration.x+" y="+Input.acceleration.y+" z="+Input.acceleration.z;
		
		// steering change shrinks as the speed grows
		smuutos = sdelta/(0.25f*speed+1)+0.1f;


		//Horizontal interface - translating user interface input to steering angle, which is permited if the angle is inside predefined border
		if(Input.GetKey("right")) {
			if(curSteer < maxSteer) { curSteer = curSteer + sdelta; }
		}else{if(Input.GetKey("left")) {
				if(curSteer > minSteer) { curSteer = curSteer - sdelta; }
			}else{if (curSteer > 0) { curSteer = curSteer - sdelta; 
				}else{if (curSteer < 0){ curSteer = curSteer + sdelta; }
				}
			}
		}

		// for mobile, steering from the accelerometer
		if (Input.acceleration.y != 0) { 
			// smuutos is scaled with speed
			curSteer = -Input.acceleration.y*90*smuutos;
			if (curSteer > maxSteer ) curSteer = maxSteer;
			else if (curSteer < minSteer) curSteer = minSteer;
		}

		// Apply this steering angle to the wheel collider objects
		etupyoraOikea.steerAngle = curSteer;
		etupyoraVasen.steerAngle = curSteer;
		// Brake
		if (Input.GetKey("b")) {
			takapyoraOikea.brakeTorque = 100; 
			takapyoraVasen.brakeTorque = 100; 
			Debug.Log("Jarru "+takapyoraVasen.rpm+" "+ takapyoraOikea.rpm, gameObject);
		}else{
			takapyoraOikea.brakeTorque = 0; 
			takapyoraVasen.brakeTorque = 0; 
		}//if
		
		//Rotate the 3D counterparts by assigning the wheel collider's rpm to their 3d representation, to produce a spinning wheel effect
		wheelRR.Rotate (takapyoraOikea.rpm*6*Time.deltaTime, 0, 0);
		wheelRL.Rotate (takapyoraVasen.rpm*6*Time.deltaTime, 0, 0);
		wheelFR.Rotate (etupyoraOikea.rpm*6*Time.deltaTime, 0, 0);
		wheelFL.Rotate (etupyoraVasen.rpm*6*Time.deltaTime, 0, 0);
		// motor audio
		if (takapyoraOikea.rpm >= takapyoraVasen.rpm) {
				// The pitch follows the faster rear wheel: 0.7 at rest, 1.7 at 500 rpm, and a
				// ceiling of 3 from about 1150 rpm.
				aanikerroin = 0.7f + Mathf.Abs(takapyoraOikea.rpm)/500;
		}else	aanikerroin = 0.7f + Mathf.Abs(takapyoraVasen.rpm)/500;
		if ( aanikerroin > 3) { aanikerroin = 3;
		}
		gameObject.audio.pitch = aanikerroin;
		// Display values
		if (naytto_nopeus != null) naytto_nopeus.text     ="Nopeus: "+speed+" Damage level="+damage;
		if (naytto_matka  != null) naytto_matka.text     =" "+Mathf.Floor(script.getMatka());
		if (naytto_pisteet  != null) naytto_pisteet.text     ="Score:"+pisteet;

		// Fuel decreases while the engine runs
		if (gameObject.audio.isPlaying) gasoline = gasoline - Time.deltaTime/3;
		// The needle angle is 60 at an empty tank and -60 at a full one; 50 litres of fuel gives
		// 0, the middle.
		naytto_gas_mittari.localEulerAngles = new Vector3(0,0,-gasoline*120/100f+60);
		
		// Running out of fuel cuts the torque and clamps the fuel at zero, so the gauge never
		// turns past its empty end.
		if (gasoline <= 0 ) {maxTorque = 0;gasoline = 0;
			gameObject.audio.enabled = false;
		}
		// phase represents the damage level
		// Damage is clamped at 100 in damageUpdate, so a wrecked car is given the default case here.
		phase = damage >= 100f ? 6 : Mathf.CeilToInt(damage/20);
		// The effects and the torque change only when the phase changes, so the switch runs once
		// per step and not every frame.
		if (phase != prev_phase) {
			print("Vaurio="+damage+" Vaihe : "+phase+" edellinen="+prev_phase);
			// The damage needle works like the fuel one: 60 at no damage, -60 at 100.
			if (naytto_temp_mittari != null) naytto_temp_mittari.localEulerAngles = new Vector3(0,0,60-damage*120/100);
			// A higher phase means new damage, so a crash sound and a small explosion play; a
			// lower phase means repair, so the bell plays.
			if (phase > prev_phase) {
				aaniLahdeSuuri.Play();
				Instantiate(tormays_rajahdys,transform.position,transform.rotation);
			}else{
				aanilahdeBell.Play();
			}
			// set prev check
			prev_phase = phase;
		// Each case sets maxTorque again, so a repair that lowers the phase restores the torque of
		// that step.
		switch (phase){
			case 0 : 
				maxTorque = 500;
				savuValkoinen.SetActive(false);
				savuMusta.SetActive(false);
				savuMustempi.SetActive(false);
				savuTuli.SetActive(false);
				savuTuli_loppu.SetActive(false);
				gameObject.audio.enabled = true;
				break;
			case 1 : 
				maxTorque = 500;

				savuValkoinen.SetActive(false);
				savuMusta.SetActive(false);
				savuMustempi.SetActive(false);
				savuTuli.SetActive(false);
				savuTuli_loppu.SetActive(false);
				gameObject.audio.enabled = true;
				break;
			case 2 : 
				maxTorque = 500;
				savuValkoinen.SetActive(true);
				savuMusta.SetActive(false);
				savuMustempi.SetActive(false);
				savuTuli.SetActive(false);
				savuTuli_loppu.SetActive(false);
				gameObject.audio.enabled = true;
				break;
			case 3:
				maxTorque = 450;
				savuValkoinen.SetActive(false);
				savuMustempi.SetActive(false);
				savuTuli.SetActive(false);
				savuMusta.SetActive(true);
				savuTuli_loppu.SetActive(false);
				gameObject.audio.enabled = true;
				break;
			case 4:
				maxTorque = 400;
				savuValkoinen.SetActive(false);
				savuMusta.SetActive(false);
				savuTuli.SetActive(false);
				savuMustempi.SetActive(true);
				savuTuli_loppu.SetActive(false);
				gameObject.audio.enabled = true;
				break;
			case 5: // paljon savua ja tuli
				maxTorque = 250;
				savuMusta.SetActive(false);
				savuValkoinen.SetActive(true);
				savuMustempi.SetActive(true);
				savuTuli.SetActive(true);
				savuTuli_loppu.SetActive(false);
				gameObject.audio.enabled = true;
				break;
			default :
				maxTorque = 0;
				savuValkoinen.SetActive(true);
				savuMusta.SetActive(true);
				savuMustempi.SetActive(true);
				savuTuli.SetActive(true);
				savuTuli_loppu.SetActive(true);
				if (rajahdys != null ) {rajahdys.SetActive(true); 
					rajahdys.particleEmitter.emit =true;
				}

				gameObject.audio.pitch = 0.6f;
				gameObject.audio.enabled = false;
				break;
        	}//switch 
		}//if

		// restart after the car is wrecked or out of gasoline
		if (damage >= 100f || gasoline <= 0) {
			gameObject.audio.enabled = false;
			// aika is never reset here; it starts again from zero only because reloading the level
			// creates a fresh object.
			aika = aika + Time.deltaTime;
			if (aika > 5.0f)
			{
				// Before reload, save the points
				PlayerPrefs.SetInt("pisteet", pisteet);
				PlayerPrefs.Save();
				Application.LoadLevel(Application.loadedLevel);
			}
		}//if  	

	}// update

	public virtual void TalletaTilanne()
	{ script.TalletaTila(); }

	public virtual void damageUpdate(float f)
	{ damage = damage + f; 
		// Damage is kept between 0 and 100, so a negative f works as a repair.
		if (damage < 0) {damage = 0;}
		if (damage > 100f) {damage = 100f;}}

	public virtual void gasolineUpdate(float f)
	{ gasoline = gasoline + f;
		// Fuel is capped at 100 only; there is no lower limit here, and Update clamps it at zero.
		if (gasoline > 100) {gasoline = 100f;}}

	// called from trigger object, the parameter defines the value of the cought item
	public virtual void laskePisteet(string s)
	{
		if (s == "tynnyri") pisteetUpdate(10);
		if (s == "laatikko1") pisteetUpdate(5);
		if (s == "laatikko2") pisteetUpdate(5);
		if (s == "laatikko3") pisteetUpdate(5);
		// A cloned probe keeps the "(Clone)" suffix in its name, so both names count.
		if (s == "probe" || s == "probe(Clone)")pisteetUpdate(50);
	}

	// pisteiden update
	public virtual void pisteetUpdate(int p)
	{ pisteet = pisteet + p; }

	// pisteiden haku
	public virtual int pisteetHae()
	{ return pisteet; }

	// aseen valinta
	public virtual void asetaAse(int a)
	{
		// wPoistettu is set but never read.
		int wPoistettu = 0;// aikaisempi ase poistettu
		Vector3 asePaikka;
		// sijoitetaan ase auton paalle
		asePaikka = transform.position;
		asePaikka.y = asePaikka.y + 1f;
		asePaikka.z = asePaikka.z + 1f;
		// mikali joku ase voimassa poistetaan se
		if (weapon != null)
		{
			// The old weapon is unparented before Destroy so it is no longer under the car while
			// the new one is attached.
			weapon.transform.parent = null;
			wPoistettu = 1;
		 	Destroy(weapon,0);
		}// if weapon
		// aseen muodostaminen
		if (a == 0) { weapon = (GameObject)Instantiate(weapon1,asePaikka,transform.rotation);
					  ase = a;}
		if (a == 1) { weapon = (GameObject)Instantiate(weapon2,asePaikka,transform.rotation); 
					  ase = a;} 
	    if (a == 2) { weapon = (GameObject)Instantiate(weapon3,asePaikka,transform.rotation); 
					  ase = a;}
		if (a == 3) { weapon = (GameObject)Instantiate(weapon4,asePaikka,transform.rotation); 
					  ase = a;}
		// A value of a outside 0 to 3 leaves ase unchanged; weapon still points at the destroyed
		// object, so this block may act on it.
		if (weapon != null)
		{
			weapon.transform.parent = transform;
			// aseen skaalaus
			Vector3 c = weapon.transform.localScale;
			// Every weapon is made half size once it is attached to the car.
			c.x = 0.5f*c.x;
			c.y = 0.5f*c.y;
			c.z = 0.5f*c.z;
			weapon.transform.localScale = c;
		}//if weapon
		script.asetaAse(a);
	}

	// aseen haku
	public virtual int haeAse()
	{ return ase; }


	public virtual void OnCollisionEnter (Collision collision) { 
		// liian pieniä töksähdyksiä ei huomioida
		if (collision.relativeVelocity.magnitude > 2f) {
			if (collision.collider.audio != null) collision.collider.audio.Play();
		// MUUT objektit kuin tie
		if (collision.collider.tag == "Tie" || collision.collider.name == "path_mutka3_maki_maasto_joined") {
			aaniLahdePieni.Play();
		} else if (collision.relativeVelocity.magnitude > 15) { // suuret tormaykset
			print("Liikuta autoa onCollisionEnter collider="+collision.collider.name+collision.collider.tag);
			aaniLahdeSuuri.Play();
			// Damage added here skips the 0 to 100 clamp in damageUpdate, but phase 6 and above
			// still fall into the default case.
			if (collision.collider.tag != "Tie" || collision.collider.name == "path_mutka3_maki_maasto_joined") damage = damage + 15;
		}else if (collision.relativeVelocity.magnitude > 5 ) { // keskitormaykset
			print("Liikuta autoa onCollisionEnter collider="+collision.collider.name+collision.collider.tag);
			aaniLahdeKeski.Play();
			if (collision.collider.tag != "Tie" || collision.collider.name == "path_mutka3_maki_maasto_joined") damage = damage + 5;
		}else {
			// pienet töksähdykset
			aaniLahdePieni.Play();
		}
			
		}
	}
	
}
