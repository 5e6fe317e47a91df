/*
 * Runs a full-screen shop window that pauses the game and shows four vertically scrolling columns,
 * one per weapon. Start builds each column from saved PlayerPrefs and lays it out. Update turns
 * touch or mouse drags into per-column scroll positions and velocities that coast and snap onto
 * entries. OnGUI draws either the shop or a wait screen while a Myymala store purchase is pending.
 * Coin purchases and confirmed store purchases both go through talletaOstos, which writes
 * PlayerPrefs, charges points and notifies the car or menu object. The window then restores time
 * and music and destroys itself.
 */
using System ;
using System.Collections.Generic ;
using UnityEngine ;

public class ostosIkkuna : MonoBehaviour {

	/// <summary>
	/// Four columns indexed 0 to 3 in the order submachinegun, machinegun, shotgun, mortar; every
	/// per-column array below uses the same index.
	/// </summary>
	private List<ostos>[] ostokset2 ;
	
	public int[] keski ;
	public int keskiT ;
	
	public GUISkin skin ;
	public GUITexture naytto_tommygun ;
	public GUITexture naytto_machinegun ;
	public GUITexture naytto_shotgun ;
	public GUITexture naytto_mortar ;
	public GUITexture naytto_tommygunBullet ;
	public GUITexture naytto_machinegunBullet ;
	public GUITexture naytto_shotgunBullet ;
	public GUITexture naytto_mortarBullet ;
	public GUITexture naytto_coins ;
	
	public Texture iconArrowRight ;
	public Texture iconArrowLeft ;
	public Texture iconArrowUp ;
	public Texture iconArrowDown ;
	
	public GameObject ostosAani ;
	public GameObject ostosAaniObj ;
	public GameObject klickAani ;
	
	/// <summary>
	/// One shop entry, filled from a product code. A bare weapon name is the weapon itself with
	/// unlimited ammo. A 0 suffix is a placeholder for an owned weapon. Suffixes 1 to 3 are ammo
	/// packs of growing size and price.
	/// </summary>
	public class ostos {
		
		public string tuote ;
		public string nimi ;
		public int hinta ;
		public string kuvaus ;
		public int ammukset ;
		public GUITexture kuva ;
		public string myymalaAvain ;
		public string myymalaHinta ;

		/// <summary>
		/// An unrecognised code leaves every field at its default: price 0, ammo 0, no description
		/// and an empty store key. Only the four bare weapon codes get a store key.
		/// </summary>
		public ostos(string name, GUITexture picture, bool freeVersion) {
			tuote=name ;
			myymalaAvain = string.Empty ;
			myymalaHinta = string.Empty ;

			if (name == "submachinegun") {
				nimi = "Submachinegun" ;
				
				// With freeVersion false the weapon costs the listed amount run through
				// laskeHinta, so 100000 gives 10000 coins; with freeVersion true its coin price is
				// 0.
				if (!freeVersion) {
					hinta = laskeHinta(100000,freeVersion) ;
				} else  {
					hinta = 0 ;
				}
				// -1 marks unlimited ammo; the description step after the chain turns it into
				// UNLIMITED ammo.
				ammukset = -1 ;
				kuva = picture ;
				myymalaAvain = paatteleMyymalaAvain(name) ;
			} else if (name == "machinegun") {
				nimi = "Machinegun" ;
				if (!freeVersion) {
					hinta = laskeHinta(150000,freeVersion) ;
				}  else  {
					hinta = 0 ;
				}
				ammukset = -1 ;
				kuva = picture ;
				myymalaAvain = paatteleMyymalaAvain(name) ;
			} else if (name == "shotgun") {
				nimi = "Shotgun" ;
				if (!freeVersion) {
					hinta = laskeHinta(150000,freeVersion) ;
				}  else  {
					hinta = 0 ;
				}
				ammukset = -1 ;
				kuva = picture ;
				myymalaAvain = paatteleMyymalaAvain(name) ;
			} else if (name == "mortar") {
				nimi = "Mortar" ;
				if (!freeVersion) {
					hinta = laskeHinta(100000,freeVersion) ;
				}  else  {
					hinta = 0 ;
				}
				ammukset = -1 ;
				kuva = picture ;
				myymalaAvain = paatteleMyymalaAvain(name) ;
			} else if (name == "submachinegun0") {
				nimi = "Submachinegun" ;
				hinta = 0 ;
				ammukset = 0 ;
				// The leading space is part of the text shown under the name.
				kuvaus = " Bought" ;
				kuva = picture ;
			} else if (name == "machinegun0") {
				nimi = "Machinegun" ;
				hinta = 0 ;
				ammukset = 0 ;
				kuvaus = " Bought" ;
				kuva = picture ;
			} else if (name == "shotgun0") {
				nimi = "Shotgun" ;
				hinta = 0 ;
				ammukset = 0 ;
				kuvaus = " Bought" ;
				kuva = picture ;
			} else if (name == "mortar0") {
				nimi = "Mortar" ;
				hinta = 0 ;
				ammukset = 0 ;
				kuvaus = " Bought" ;
				kuva = picture ;
				
			} else if (name == "submachinegun1") {
				nimi = "Submachinegun" ;
				hinta = laskeHinta(5000,freeVersion) ;
				ammukset = 250 ;
				kuvaus = " ammo" ;
				kuva = picture ;
			} else if (name == "machinegun1") {
				nimi = "Machinegun" ;
				hinta = laskeHinta (7500,freeVersion) ;
				ammukset = 250 ;
				kuvaus = " ammo" ;
				kuva = picture ;
			} else if (name == "shotgun1") {
				nimi = "Shotgun" ;
				hinta = laskeHinta(5000,freeVersion) ;
				ammukset = 100 ;
				kuva = picture ;
			} else if (name == "mortar1") {
				nimi = "Mortar" ;
				hinta = laskeHinta (5000,freeVersion) ;
				// 075 is decimal 75 in C#, which has no octal literals.
				ammukset = 075 ;
				kuva = picture ;
				
			} else if (name == "submachinegun2") {
				nimi = "Submachinegun" ;
				hinta = laskeHinta (10000, freeVersion) ;
				ammukset = 500 ;
				kuvaus = " ammo" ;
				kuva = picture ;
			} else if (name == "machinegun2") {
				nimi = "Machinegun" ;
				hinta = laskeHinta(15000,freeVersion) ;
				ammukset = 500 ;
				kuvaus = " ammo" ;
				kuva = picture ;
			} else if (name == "shotgun2") {
				nimi = "Shotgun" ;
				hinta = laskeHinta(10000,freeVersion) ;
				ammukset = 250 ;
				kuva = picture ;
			} else if (name == "mortar2") {
				nimi = "Mortar" ;
				hinta = laskeHinta (10000,freeVersion) ;
				ammukset = 200 ;
				kuva = picture ;
				
			} else if (name == "submachinegun3") {
				nimi = "Submachinegun" ;
				hinta = laskeHinta (20000, freeVersion) ;
				ammukset = 1000 ;
				kuvaus = " ammo" ;
				kuva = picture ;
			} else if (name == "machinegun3") {
				nimi = "Machinegun" ;
				hinta = laskeHinta(30000,freeVersion) ;
				ammukset = 1000 ;
				kuvaus = " ammo" ;
				kuva = picture ;
			} else if (name == "shotgun3") {
				nimi = "Shotgun" ;
				hinta = laskeHinta(20000,freeVersion) ;
				ammukset = 500 ;
				kuva = picture ;
			} else if (name == "mortar3") {
				nimi = "Mortar" ;
				hinta = laskeHinta (20000,freeVersion) ;
				ammukset = 400 ;
				kuva = picture ;
				
			}
			
			// Ammo descriptions are rebuilt only for priced entries. For example, shotgun1 with
			// freeVersion true costs 5000 and reads 100 ammo. The 0-suffixed entries keep their
			// Bought text because their price is 0.
			if (ammukset == -1) {
				kuvaus = "UNLIMITED ammo" ;
			} else if (hinta >0) {
				kuvaus = ammukset.ToString()+" ammo";
			}
		}
		
		/// <summary>
		/// Divides by ten and floors only when free is false: laskeHinta(7500,false) is 750, while
		/// laskeHinta(7500,true) stays 7500.
		/// </summary>
		private int laskeHinta(int hinta, bool free) {
			if (!free) {
				return Mathf.FloorToInt(hinta/10f) ;
			} else {
				return hinta ;
			}

		}
		
		/// <summary>
		/// Returns the product code unchanged, so each store key equals the weapon's code.
		/// </summary>
		private string paatteleMyymalaAvain(string nimi) {
			return nimi ;
		}
	}
	
	/// <summary>
	/// Horizontal and vertical factors from the 800 by 480 layout, in which all rectangles here are
	/// written, to the actual screen size.
	/// </summary>
	public float kw ;
	public float kh ;
	public Rect ikkuna ;

	/// <summary>
	/// Window title; it stays empty until the Menu button sets a loading message.
	/// </summary>
	private string teksti ;

	/// <summary>
	/// Coins shown and spent in the shop; read from PlayerPrefs when the menu object exists,
	/// replaced by pisteet, and clamped to at least 0 in Start.
	/// </summary>
	public int pelaajanPisteet ;
	
	/// <summary>
	/// Car object and menu object; whichever is found receives the open and close messages and the
	/// purchase notifications.
	/// </summary>
	private GameObject autoGameObj ;
	private GameObject menuGameObj ;
	private GameObject taustamusa ;
	
	private GameObject myymala ;
	
	private int pieniFontti ;
	private int suuriFontti ;

	/// <summary>
	/// Per-column scroll state in screen pixels: the scroll offset, the visible area, the full
	/// content area and the velocity added to the offset each Update.
	/// </summary>
	public Vector2[] scrollPos ;
	public Rect[] scrollRect ;
	public Rect[] viewRect ;
	/// <summary>
	/// Vertical spacing between entries in reference units; entry j rests at scroll offset
	/// j*190*kh.
	/// </summary>
	private float boxienEaisyys = 190 ;
	private Vector2 mousePos ;
	private bool mouseDown ;
	
	private bool touchDown ;
	
	public float[] scrollV ;
	private float[,] scrollStation ;
	
	public bool freeVersion ;
	
	public string hinta1 ;
	public string hinta2 ;
	public string hinta3 ;
	public string hinta4 ;
	
	/// <summary>
	/// True while a Myymala purchase is pending; OnGUI then shows the wait window instead of the
	/// shop.
	/// </summary>
	private bool ostoKaynnissa ;
	public Myymala m ;
	private string ostettavaAvain ;
	
	/// <summary>
	/// Entry index each column starts at, chosen in Start and applied once by the first Update,
	/// which also sets valmis.
	/// </summary>
	private int[] scrollTargetPos ;
	public bool valmis ;
	private bool[] soitettu ;
	// Use this for initialization
	private void Start () {
		// freeVersion is forced on before any entry is built, so weapon coin prices are 0 and ammo
		// prices stay at their listed amounts.
		freeVersion = true ;
		
		ostokset2 = new List<ostos>[4] ;
		
		// Example: a 1600 by 960 screen gives kw = kh = 2, so skale turns the reference rectangle
		// 325,10,50,50 into 650,20,100,100.
		kw = Screen.width /800.0f ;
		kh = Screen.height /480.0f ;
		
		ikkuna.width =  Screen.width ;
		ikkuna.height = Screen.height ;
		ikkuna.x=0 ;
		ikkuna.y=0 ;
		
		// Collect game objects
		
		// Pause the whole game
		Time.timeScale = 0;
		
		// The shop can open over the game or over the menu; each host that is found is told the
		// window is open.
		autoGameObj = GameObject.Find("L200-FBX_oma");
		if (autoGameObj != null) {
			autoGameObj.SendMessage("asetaIkkunaAuki") ;
		}
		
		menuGameObj = GameObject.Find("L200-FBX_menu");
		if (menuGameObj != null) {
			// PlayerPrefs.GetInt returns 0 when the key is missing, so a new player starts with 0
			// coins here.
			pelaajanPisteet=PlayerPrefs.GetInt("pisteet");
			menuGameObj.SendMessage("asetaIkkunaAuki") ;
		}
		
		taustamusa=GameObject.Find("Taustamusaa(Clone)");
		if (taustamusa != null) {
			if (taustamusa.audio!=null) {
				taustamusa.audio.Stop();
			}
		}
		
		// Store prices are cached as strings. An empty string means the weapon is not offered or
		// no store was found; the entry then waits in ostosikkuna for a price to appear.
		myymala = GameObject.Find("Store(Clone)") ;
		if (myymala != null) {
			m=myymala.GetComponent<Myymala>() ;
		}
		
		if (m!=null) {
			string ase1 = "submachinegun" ;
			string ase2 = "machinegun" ;
			string ase3 = "shotgun" ;
			string ase4 = "mortar" ;
			if (m.ostettavissa(ase1)) {
				hinta1=m.hinta(ase1) ;
			} else {
				hinta1 = string.Empty ;
			}
			
			if (m.ostettavissa(ase2)) {
				hinta2=m.hinta(ase2) ;
			} else {
				hinta2 = string.Empty ;
			}
			
			if (m.ostettavissa(ase3)) {
				hinta3=m.hinta(ase3) ;
			} else {
				hinta3 = string.Empty ;
			}
			
			if (m.ostettavissa(ase4)) {
				hinta4=m.hinta(ase4) ;
			} else {
				hinta4 = string.Empty ;
			}
		} else {
			hinta1 = string.Empty ;
			hinta2 = string.Empty ;
			hinta3 = string.Empty ;
			hinta4 = string.Empty ;
		}
		
		ostoKaynnissa = false ;
		
		teksti = string.Empty;
		
		// Ostokset
		ostokset2[0] = new List<ostos>() ;
		// A saved bullet count of -1 means the weapon is owned with unlimited ammo, as written by
		// talletaOstos, so the column shows only the owned placeholder. Any other value, including
		// 0 for a missing key, lists three ammo packs followed by the weapon itself.
		if (PlayerPrefs.GetInt("submachinegunBullets") != -1) {
			ostos ost = new ostos("submachinegun1",naytto_tommygunBullet, freeVersion) ;
			ostokset2[0].Add(ost);
			ost = new ostos("submachinegun2",naytto_tommygunBullet, freeVersion) ;
			ostokset2[0].Add(ost);
			ost = new ostos("submachinegun3",naytto_tommygunBullet, freeVersion) ;
			ostokset2[0].Add(ost) ;
			ost = new ostos("submachinegun",naytto_tommygunBullet, freeVersion) ;
			ost.myymalaHinta=hinta1 ;
			ostokset2[0].Add(ost) ;
		} else {
			ostos ost = new ostos("submachinegun0",naytto_tommygun, freeVersion) ;
			ostokset2[0].Add(ost) ;
		}
		
		ostokset2[1] = new List<ostos>() ;
		if (PlayerPrefs.GetInt("machinegunBullets") != -1) {
			ostos ost = new ostos("machinegun1", naytto_machinegunBullet, freeVersion) ;
			ostokset2[1].Add(ost);
			ost = new ostos("machinegun2",naytto_machinegunBullet, freeVersion) ;
			ostokset2[1].Add(ost);
			ost = new ostos("machinegun3",naytto_machinegunBullet, freeVersion) ;
			ostokset2[1].Add(ost);
			ost = new ostos("machinegun",naytto_machinegunBullet, freeVersion) ;
			ost.myymalaHinta=hinta2 ;
			ostokset2[1].Add(ost) ;
		} else {
			ostos ost = new ostos("machinegun0",naytto_machinegun, freeVersion) ;
			ostokset2[1].Add(ost) ;
		}

		ostokset2[2] = new List<ostos>() ;
		if (PlayerPrefs.GetInt("shotgunBullets") != -1) {
			ostos ost = new ostos("shotgun1", naytto_shotgunBullet, freeVersion) ;
			ostokset2[2].Add(ost);
			ost = new ostos("shotgun2",naytto_shotgunBullet, freeVersion) ;
			ostokset2[2].Add(ost);
			ost = new ostos("shotgun3",naytto_shotgunBullet, freeVersion) ;
			ostokset2[2].Add(ost);
			ost = new ostos("shotgun", naytto_shotgunBullet, freeVersion) ;
			ost.myymalaHinta=hinta3 ;
			ostokset2[2].Add(ost) ;
		} else {
			ostos ost = new ostos("shotgun0",naytto_shotgun, freeVersion) ;
			ostokset2[2].Add(ost) ;
		}
		
		ostokset2[3] = new List<ostos>() ;
		if (PlayerPrefs.GetInt("mortarBullets") != -1) {
			ostos ost = new ostos("mortar1", naytto_mortarBullet, freeVersion) ;
			ostokset2[3].Add(ost);
			ost = new ostos("mortar2",naytto_mortarBullet, freeVersion) ;
			ostokset2[3].Add(ost);
			ost = new ostos("mortar3",naytto_mortarBullet, freeVersion) ;
			ostokset2[3].Add(ost);
			ost = new ostos("mortar",naytto_mortarBullet, freeVersion) ;
			ost.myymalaHinta=hinta4 ;
			ostokset2[3].Add(ost) ;
		} else {
			ostos ost = new ostos("mortar0",naytto_mortar, freeVersion) ;
			ostokset2[3].Add(ost) ;
		}
		
		keski = new int[4] ;
		keski[0]=0 ;
		keski[1]=0 ;
		keski[2]=0 ;
		keski[3]=0 ;
		
		keskiT=0;
		
		// Font sizes follow screen height: on a 480-pixel-high screen the small font is 17 and the
		// large one 34.
		pieniFontti = (int)Mathf.Round(kh * 17) ;
		suuriFontti = (int)Mathf.Round(kh * 34) ;
		
		skin.label.fontSize = pieniFontti ;
		skin.button.fontSize = pieniFontti ;
		
		scrollPos = new Vector2[4] ;
		scrollRect = new Rect[4] ;
		viewRect = new Rect[4] ;
		scrollV = new float[4] ;
		
		for (int i = 0 ; i < 4 ;  i++) {
			scrollPos[i] = new Vector2(0, 0) ;
			// Columns sit side by side, 200 reference units wide. The content height is
			// count*190+210, so the largest scroll offset, (count-1)*190, is exactly the last
			// entry's rest position; four entries give 970 units.
			scrollRect[i] = skale(new Rect(i*200, 80, 200, 400)) ;
			viewRect[i] = skale(new Rect(i*200, 80, 200, ostokset2[i].Count*boxienEaisyys+(400-boxienEaisyys))) ;
			scrollV[i] = 0;
			
			scrollStation = new float[4,ostokset2[i].Count] ;
			for (int j = 0 ; j < ostokset2[i].Count ; j++) {
				scrollStation[i,j] = kh*j*boxienEaisyys ;
			}
		}
		
		// klickAani is replaced by its own instance, so later Play calls act on the clone.
		ostosAaniObj = (GameObject)Instantiate(ostosAani);
		klickAani = (GameObject)Instantiate(klickAani) ;
		
		mouseDown = false ;
		touchDown = false ;
		
		if (pelaajanPisteet < 0) {
			pelaajanPisteet = 0 ;
		}
		
		// Each column starts at the most expensive entry the player can afford. Strict > keeps the
		// first of equal prices, and the -2 start lets price-0 entries qualify. If nothing is
		// affordable, the last entry is used. Example: 12000 coins with prices 5000, 10000, 20000,
		// 0 selects index 1.
		int suurinHinta = 0 ;
		scrollTargetPos = new int[4] ;
		for (int i = 0 ; i < 4 ; i ++) {
			suurinHinta = -2 ;
			for (int j = 0 ; j <ostokset2[i].Count ; j ++) {
				if (pelaajanPisteet >= ostokset2[i][j].hinta && ostokset2[i][j].hinta>suurinHinta) {
					scrollTargetPos[i] = j ;
					suurinHinta = ostokset2[i][j].hinta ;
				}
			}
			if (suurinHinta == -2) {
				scrollTargetPos[i] = ostokset2[i].Count-1 ;
			}
		}
		
		soitettu = new bool[4] ;
		// This starting velocity is cleared by the first Update before it moves anything.
		for (int i = 0 ; i < 4 ; i ++) {
			scrollV[i] = 15*kh ;
			soitettu[i] = false;
		}
	}

	/// <summary>
	/// Replaces the coin total with p, without the clamp applied in Start.
	/// </summary>
	private void pisteet(int p) {
		pelaajanPisteet=p ;
	}
	
	// Update is called once per frame
	private void Update () {
		// The first frame jumps each column straight to its Start target and stops it, so the shop
		// opens centred on the chosen entries.
		if (!valmis) {
			valmis = true ;
			for (int i = 0 ; i < 4 ; i ++) {
				scrollPos[i].y = kh*scrollTargetPos[i]*boxienEaisyys ;
				scrollV[i]=0 ;
				Debug.Log("ostosikkuna update index=" + i +" target="+scrollTargetPos[i]+" pos="+kh*scrollTargetPos[i]*boxienEaisyys) ;
			}
		}
		// vy is reset every frame, so an ended touch flings a column only with the delta of a
		// touch that moved earlier in this same loop; otherwise the fling is 0.
		float vy = 0;
		// A moving touch drags every column under it, a stationary touch stops that column, and a
		// release hands over the last delta as velocity.
		for (int kosketus = 0 ; kosketus < Input.touches.Length ; kosketus ++) {
			if (Input.touches[kosketus].phase == TouchPhase.Moved) {
				for (int i = 0 ; i < 4 ; i++) {
					if (scrollRect[i].Contains(Input.touches[kosketus].position)) {
						scrollPos[i].y+=Input.touches[kosketus].deltaPosition.y ;
						vy = Input.touches[kosketus].deltaPosition.y ;
					}
				}
				touchDown = true ;
			} else if (Input.touches[kosketus].phase == TouchPhase.Stationary) {
				for (int i = 0 ; i < 4 ; i++) {
					if (scrollRect[i].Contains(Input.touches[kosketus].position)) {
						scrollV[i]=0 ;
					}
				}
			} else if (Input.touches[kosketus].phase == TouchPhase.Ended) {
				for (int i = 0 ; i < 4 ; i++) {
					if (scrollRect[i].Contains(Input.touches[kosketus].position)) {
						scrollV[i]=vy ;
					}
				}
				touchDown=false;
			}
		}
		
		// The mouse mirrors touch: a press stops the column, holding drags it by each frame's
		// delta, and release leaves the last frame's delta as velocity.
		if (Input.GetMouseButtonDown(0)) {
			mouseDown = true ;
			mousePos = Input.mousePosition ;
			for (int i = 0 ; i < 4 ; i++) {
				if (scrollRect[i].Contains(Input.mousePosition)) {
					scrollV[i]=0 ;
				}
			}
		}

		if (Input.GetMouseButtonUp(0)) {
			mouseDown = false ;
			for (int i = 0 ; i < 4 ; i++) {
				if (scrollRect[i].Contains(Input.mousePosition)) {
					scrollV[i]=Input.mousePosition.y-mousePos.y ;
				}
			}
		}
		
		if (mouseDown) {
			for (int i = 0 ; i < 4 ; i++) {
				if (scrollRect[i].Contains(Input.mousePosition)) {
					scrollPos[i].y+=Input.mousePosition.y-mousePos.y;
				}
			}

			mousePos=Input.mousePosition ;
		}


		// Coasting and snapping run every frame on each column, after input has adjusted the
		// positions.
		float dy ;
		float ym ;
		int yi ;
		for (int i = 0 ; i < 4; i ++) {
			dy = 0 ;
			// Starting values for the nearest-stop search; yi stays 100 when no distance beats
			// 1500, including an empty column, and the nudge below then skips the column.
			ym = 1500 ;
			yi = 100 ;
			scrollPos[i].y+=scrollV[i] ;
			for (int j = 0 ; j <ostokset2[i].Count ; j ++) {
				dy = Mathf.Abs(scrollPos[i].y-j*boxienEaisyys*kh) ;
				// A moving column that is not being dragged snaps onto a stop once it is within
				// 15*kh pixels of it, stops and plays the click.
				if (dy<15*kh && scrollV[i]!=0 && !mouseDown && !touchDown) {
					scrollPos[i].y=j*boxienEaisyys*kh ;
					scrollV[i]=0 ;
					if (klickAani != null) {
						klickAani.audio.Play() ;
					}
				}
				if (dy < ym) {
					ym = dy ;
					yi = j ;
				}
			} 
			// A slow, released column still at least 15*kh from its nearest stop is pushed toward
			// it at 5 pixels per frame until the snap above catches it. With kh = 1 at offset 250,
			// the nearest stop is 190, so velocity becomes -5; at offset 200 the distance of 10
			// triggers the snap to 190.
			if (!mouseDown && !touchDown && Mathf.Abs(scrollV[i])< 5 && yi<100 && ym>=15*kh) {
				if (scrollPos[i].y>yi*boxienEaisyys*kh) {
					scrollV[i]=-5 ;
				} else {
					scrollV[i]=5 ;
				}
			} 
		}
	}
	
	private void OnGUI () {
		if (skin!=null) {
			GUI.skin = skin ;
		}
		// Different window ids keep the shop and the wait screen apart; both cover the full
		// screen.
		if (ostoKaynnissa) {
			GUI.Window(2, ikkuna, ostosKesken, teksti) ;
		} else {
			GUI.Window(1, ikkuna, ostosikkuna, teksti);
		}
	}

	/// <summary>
	/// Saves every entry whose store key matches s. Only bare weapon entries have keys, so this is
	/// how a confirmed store purchase reaches the entry overload.
	/// </summary>
	private void talletaOstos(string s) {
		for (int i = 0 ; i<4; i++) {
			for (int j = 0 ; j < ostokset2[i].Count ; j++) {
				if (ostokset2[i][j].myymalaAvain==s) {
					talletaOstos(ostokset2[i][j]);
				}
			}
		}
	}
	
	/// <summary>
	/// A weapon purchase marks the weapon owned, sets its bullets to -1 so the next opening shows
	/// it as bought, and makes it active through ase 1 to 4. An ammo pack adds its count to the
	/// stored bullets. An unknown code is logged and returns before anything is saved or charged.
	/// </summary>
	private void talletaOstos(ostos o) {
		int ase=0 ;
		int ammukset = 0 ;
		if (o.tuote=="submachinegun") {
			PlayerPrefs.SetInt("submachinegun",1) ;
			PlayerPrefs.SetInt("submachinegunBullets",-1);
			PlayerPrefs.SetInt("ase",1) ;
			ase = 1 ;
			PlayerPrefs.Save() ;
		} else if (o.tuote=="machinegun") {
			PlayerPrefs.SetInt("machinegun",1) ;
			PlayerPrefs.SetInt("machinegunBullets",-1) ;
			PlayerPrefs.SetInt("ase",2) ;
			ase = 2 ;
			PlayerPrefs.Save() ;
		} else if (o.tuote=="shotgun") {
			PlayerPrefs.SetInt("shotgun",1) ;
			PlayerPrefs.SetInt("shotgunBullets",-1) ;
			PlayerPrefs.SetInt("ase",3) ;
			ase = 3;
			PlayerPrefs.Save() ;
		} else if (o.tuote=="mortar") {
			PlayerPrefs.SetInt("mortar",1);
			PlayerPrefs.SetInt("mortarBullets",-1) ;
			PlayerPrefs.SetInt("ase",4) ;
			ase = 4 ;
		} else if (o.tuote=="submachinegun1" || o.tuote=="submachinegun2" || o.tuote=="submachinegun3") {
			ammukset=PlayerPrefs.GetInt("submachinegunBullets");
			ammukset+=o.ammukset ;
			PlayerPrefs.SetInt("submachinegunBullets",ammukset);
			PlayerPrefs.SetInt("ase",1) ;
			ase = 1 ;
		} else if (o.tuote=="machinegun1" || o.tuote=="machinegun2" || o.tuote=="machinegun3") {
			ammukset=PlayerPrefs.GetInt("machinegunBullets");
			ammukset+=o.ammukset ;
			PlayerPrefs.SetInt("machinegunBullets",ammukset);
			PlayerPrefs.SetInt("ase",2) ;
			ase = 2 ;
		} else if (o.tuote=="shotgun1" || o.tuote=="shotgun2" || o.tuote=="shotgun3") {
			ammukset=PlayerPrefs.GetInt("shotgunBullets");
			ammukset+=o.ammukset ;
			PlayerPrefs.SetInt("shotgunBullets",ammukset);
			PlayerPrefs.SetInt("ase",3) ;
			ase = 3 ;
			PlayerPrefs.Save() ;
		} else if (o.tuote=="mortar1" || o.tuote=="mortar2" || o.tuote=="mortar3") {
			ammukset=PlayerPrefs.GetInt("mortarBullets");
			ammukset+=o.ammukset ;
			PlayerPrefs.SetInt("mortarBullets",ammukset);
			PlayerPrefs.SetInt("ase",4) ;
			ase = 4 ;
		} else {
			Debug.Log("ostosikkuna talletaOstos ostosta " + o.tuote + " ei löytynyt!!! ostos.avain="+ o.myymalaAvain + " myymälähinta=" + o.myymalaHinta) ;
			return ;
		}
		
		// The car object is charged with a pisteetUpdate message carrying the negated price. In
		// the menu, the price is subtracted here and written back to pisteet. If both objects
		// exist, both steps run.
		PlayerPrefs.Save() ;
		if (autoGameObj != null) {
			autoGameObj.SendMessage("paatteleAseet") ;
			autoGameObj.SendMessage("uusiAse",ase);
			autoGameObj.SendMessage("pisteetUpdate",-o.hinta) ;
			autoGameObj.SendMessage("TalletaPisteet") ;
			autoGameObj.SendMessage("OstosTehty");
		}
		
		if (menuGameObj != null) {
			pelaajanPisteet-=o.hinta ;
			PlayerPrefs.SetInt("pisteet",pelaajanPisteet) ;
			PlayerPrefs.Save() ;
		}
	}
	
	/// <summary>
	/// Converts a rectangle from the 800 by 480 reference layout to screen pixels.
	/// </summary>
	private Rect skale( Rect r)
	{
		r.x*=kw;
		r.y*=kh;
		r.width*=kw;
		r.height*=kh;
		return r;
	}
	
	/// <summary>
	/// Size factor for an entry at reference offset posy while its column is scrolled to sy pixels.
	/// It is 1 when the entry is at the scroll position and falls with distance, measured against
	/// column 0's content height. With kh = 1, height 970, sy = 0 and posy = 190: (1-190/970)^1.25
	/// is about 0.76.
	/// </summary>
	private float pienennys(float sy, float posy) {
		return Mathf.Pow(Mathf.Abs(1-Mathf.Abs(sy-posy*kh)/viewRect[0].height),1.25f) ;
	}

	/// <summary>
	/// Scales r to screen pixels and shrinks it by pienennys around its own centre. The dx, dy
	/// shift is added before scaling and taken back multiplied by the factor, so the net shift is
	/// dx*(1-factor), which vanishes for a full-size entry.
	/// </summary>
	private Rect skale2( Rect r, float sy, float posy, float dx, float dy)
	{
		float skaala = pienennys(sy, posy) ;
		r.x+=dx;
		r.y+=dy;
		r.x*=kw;
		r.y*=kh;
		r.width*=kw;
		r.height*=kh;
		r.x+=0.5f*(1-skaala)*r.width ;
		r.y+=0.5f*(1-skaala)*r.height ;
		
		r.width = skaala * r.width ;
		r.height = skaala * r.height ;

		r.x-=dx*skaala*kw;
		r.y-=dy*skaala*kh;
		return r;
	}
	
	/// <summary>
	/// Draws the coin total, then each column inside its own scroll view, then the Close and Menu
	/// buttons.
	/// </summary>
	private void ostosikkuna(int id) {
		skin.label.fontSize=pieniFontti ;
		
		GUI.DrawTexture(skale(new Rect(325,10,50,50)), naytto_coins.texture) ;
		skin.label.alignment=TextAnchor.MiddleLeft;
		GUI.Label(skale(new Rect(385, 10, 200, 60)), pelaajanPisteet.ToString()) ;
		skin.label.alignment=TextAnchor.MiddleCenter;

		
		float x = 0 ;
		float y = 0;
		
		// scroll
		for (int j = 0 ; j < 4; j++) {
			
			x=j*200 ;
			// Empty styles draw no scrollbars. The offset comes from Update and is written back
			// from what the scroll view returns.
			scrollPos[j] = GUI.BeginScrollView(scrollRect[j], scrollPos[j], viewRect[j], new GUIStyle(), new GUIStyle());
			GUI.Box(viewRect[j], string.Empty);
			
			for (int i = 0 ; i < ostokset2[j].Count ; i++) {
				
				y = i * boxienEaisyys;
				
				// The shared skin's font sizes change per entry so text shrinks with its box. The
				// label size is reset at the top of the next call, and the button size is set to
				// the large font after the columns.
				skin.button.fontSize = (int)(pieniFontti*pienennys(scrollPos[j].y, y)) ;
				skin.label.fontSize = (int)(pieniFontti*pienennys(scrollPos[j].y, y)) ;
				
				GUI.Box(skale2(new Rect(5+x, y+180,190, 200), scrollPos[j].y, y, 0, 0), string.Empty);
				GUI.Label(skale2(new Rect(x,  y+180, 200, 80),scrollPos[j].y, y, 0,60), ostokset2[j][i].nimi + "\n" + ostokset2[j][i].kuvaus);
				
				GUI.DrawTexture(skale2(new Rect(25+x,y+60+180, 150, 75), scrollPos[j].y, y, 0, -2.5f), ostokset2[j][i].kuva.texture) ;
				
				// Gray text marks an unaffordable entry. The color goes back to white at the end
				// of each entry because the skin is shared.
				if (pelaajanPisteet<ostokset2[j][i].hinta) {
					skin.button.normal.textColor = Color.gray ;
				}
				
				// Entries with a store key are sold through Myymala for its price string rather
				// than for coins.
				if (ostokset2[j][i].myymalaAvain != string.Empty) {
					
					if (ostokset2[j][i].myymalaHinta != string.Empty) {
						skin.button.normal.textColor = Color.white ;
						
						// The button is drawn only while the column is at rest, so a click during
						// a fling or snap cannot buy. A click starts the store purchase and
						// switches OnGUI to ostosKesken.
						if ((scrollV[j] == 0) && GUI.Button(skale2(new Rect(10 + x, y+135+180, 180, 60),scrollPos[j].y, y, 0,-65), "BUY:"+ostokset2[j][i].myymalaHinta)) {
							ostettavaAvain = ostokset2[j][i].myymalaAvain ;
							m.osta(ostettavaAvain) ;
							ostoKaynnissa=true ;
						}
					} else {
						// Until the store reports ready, a Wait box replaces the button. Once a
						// price is available it is copied into the entry, and the BUY button
						// appears on a later call.
						if (m == null || m.ready != "tuotteet OK") {
							skin.button.normal.textColor = Color.gray ;
							GUI.Box(skale2(new Rect(10 + x, y+135+180, 180, 60),scrollPos[j].y, y, 0,-65), "Wait...") ;
						} else if (m.ostettavissa(ostokset2[j][i].myymalaAvain)) {
							if (m.hinta(ostokset2[j][i].myymalaAvain) != string.Empty) {
								ostokset2[j][i].myymalaHinta=m.hinta(ostokset2[j][i].myymalaAvain) ;
							} else {
								skin.button.normal.textColor = Color.gray ;
								GUI.Box(skale2(new Rect(10 + x, y+135+180, 180, 60),scrollPos[j].y, y, 0,-65), "Bought") ;
							}
						} else {
							skin.button.normal.textColor = Color.gray ;
							GUI.Box(skale2(new Rect(10 + x, y+135+180, 180, 60),scrollPos[j].y, y, 0,-65), "Bought") ;
						}

					}
				} else if (ostokset2[j][i].kuvaus=="Bought" || ostokset2[j][i].hinta==0) {
					// The 0-suffixed placeholders have price 0 and end here, as does any
					// zero-priced entry without a store key.
					GUI.Box(skale2(new Rect(10 + x, y+135+180, 180, 60),scrollPos[j].y, y, 0,-65), "Bought") ;
				} else if ((scrollV[j] == 0) && GUI.Button(skale2(new Rect(10 + x, y+135+180, 180, 60),scrollPos[j].y, y, 0,-65), "BUY:"+ostokset2[j][i].hinta+"\ncoins")
				                                           && pelaajanPisteet>=ostokset2[j][i].hinta) {
					
					// A click counts only while the column is at rest and the player has enough
					// coins. The entry is then saved and charged, time and music resume, the host
					// is told the window closed, and the window destroys itself.
					ostosAaniObj.audio.enabled = true;
					talletaOstos(ostokset2[j][i]) ;
					
					Time.timeScale = 1 ;
					ostosAaniObj.audio.Play() ;
					if (taustamusa!=null) {
						if (taustamusa.audio!=null) {
							taustamusa.audio.Play();
						}
					}
					if (autoGameObj!=null) {
						autoGameObj.SendMessage("asetaIkkunaKiinni") ;
					} else if (menuGameObj!=null) {
						menuGameObj.SendMessage("asetaIkkunaKiinni");
					}
					Destroy(gameObject) ;
				}
				skin.button.normal.textColor = Color.white ;
			}
			
			GUI.EndScrollView();
		}
		
		// Close and Menu use the large font.
		skin.button.fontSize = suuriFontti ;		
		
		// Back to game button
		if (GUI.Button(skale(new Rect(500,10,200,60)), "Close")) {
			// Close undoes Start: audio and time resume, the music restarts, and the host gets
			// asetaIkkunaKiinni before the window destroys itself.
			AudioListener.pause = false;
			if (klickAani!=null) {
				klickAani.audio.Play();
			}
			Time.timeScale=1;
			if (taustamusa!=null) {
				if (taustamusa.audio!=null) {
					taustamusa.audio.Play();
				}
			}
			if (autoGameObj!=null) {
				autoGameObj.SendMessage("asetaIkkunaKiinni") ;
			} else if (menuGameObj!=null) {
				menuGameObj.SendMessage("asetaIkkunaKiinni");
			}
			Destroy(gameObject);
		}
		
		if (GUI.Button(skale(new Rect(100,10,200,60)), "Menu")) {
			// Menu restores the time scale and loads scene 0, with the title text showing while it
			// loads.
			teksti = "Loading menu...";
			if (klickAani!=null) {
				klickAani.audio.Play();
			}
			if (taustamusa!=null) {
				if (taustamusa.audio!=null) {
					taustamusa.audio.Play();
				}
			}
			Time.timeScale=1;
			Application.LoadLevel(0);
		}
	}
		
	/// <summary>
	/// Shown while a store purchase is pending; it polls m.ilmoitus on every call. Empty means
	/// still waiting. OK completes the purchase through the key kept in ostettavaAvain. Any other
	/// text is shown as the failure reason.
	/// </summary>
	private void ostosKesken(int id) {
		skin.button.fontSize = suuriFontti ;		
		string tila = m.ilmoitus ;
		if (tila==string.Empty) {
			GUI.Label(skale(new Rect(50,75,700,100)), "Please wait.");
			GUI.Label(skale(new Rect(50,150,700,100)), "Configuring new weapon...");
		} else {
			if (tila!="OK") {
				GUI.Label(skale(new Rect(50,75,700,100)), "Configuration failed:");
				GUI.Label(skale(new Rect(50,150,700,100)), tila);
				
			} else {
				ostosAaniObj.audio.enabled = true;
				talletaOstos(ostettavaAvain) ;
				
				Time.timeScale = 1 ;
				ostosAaniObj.audio.Play() ;
				if (taustamusa!=null) {
					if (taustamusa.audio!=null) {
						taustamusa.audio.Play();
					}
				}
				if (autoGameObj!=null) {
					autoGameObj.SendMessage("asetaIkkunaKiinni") ;
				} else if (menuGameObj!=null) {
					menuGameObj.SendMessage("asetaIkkunaKiinni");
				}
				Destroy(gameObject) ;
			}
			// Close and Menu are offered only once the store has answered, so a failed purchase
			// can still be left.
			if (GUI.Button(skale(new Rect(500,10,200,60)), "Close")) {
				AudioListener.pause = false;
				if (klickAani!=null) {
					klickAani.audio.Play();
				}
				Time.timeScale=1;
				if (taustamusa!=null) {
					if (taustamusa.audio!=null) {
						taustamusa.audio.Play();
					}
				}
				if (autoGameObj!=null) {
					autoGameObj.SendMessage("asetaIkkunaKiinni") ;
				} else if (menuGameObj!=null) {
					menuGameObj.SendMessage("asetaIkkunaKiinni");
				}
				Destroy(gameObject);
			}
			
			if (GUI.Button(skale(new Rect(100,10,200,60)), "Menu")) {
				teksti = "Loading menu...";
				if (klickAani!=null) {
					klickAani.audio.Play();
				}
				if (taustamusa!=null) {
					if (taustamusa.audio!=null) {
						taustamusa.audio.Play();
					}
				}
				Time.timeScale=1;
				Application.LoadLevel(0);
			}
		}
	}
}
