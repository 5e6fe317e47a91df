/*
 * Runs one entry of the main menu. Each instance sizes its GUIText or GUITexture to the screen,
 * labels itself from episodeName and, on a click, loads a scene, opens the exit window, or raises
 * a level-select or options window drawn with IMGUI. Window state lives in the shared Yhteisalue
 * object (tasoIkkuna, ikkuna), so while any window is open every instance's Update only handles
 * Escape and scrolling and skips clicks. The per-instance field selected decides what OnGUI draws:
 * 1 or 2 shows the level grid for that episode, 5 shows options, and 0 draws nothing. Difficulty
 * and graphics are read from PlayerPrefs in Start and written back by Options.
 */
using UnityEngine;


[System.Serializable]
public class MenuControl : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;	
	public bool valittu;
	public AudioSource soitin;

	public TextMesh matka;
	public string episodeName;
	public GUITexture episode;
	public GUIText guit;
	public GUITexture guitx;
	
	public GameObject ikkuna;
	public bool ikkunaAuki;
	public GameObject ikk;
	public Yhteisalue yleis;
	
	public int selected ;

	public GUISkin skin;
	public Vector2 scrollPosition = Vector2.zero;

	public int seq;
	public int lkm;
	public int luettuTaso;

	public float kw;
	public float kh;

	// Use this for initialization
	public void Start () {
		// Scale factors against a 480x320 reference layout; on a 960x640 screen kw = kh = 2, and
		// menu positions and sizes below are multiplied by them.
		kw = Screen.width/480.0f;
		kh = Screen.height/320.0f;
		yleis.tasoIkkuna = false;
		guit = (GUIText)this.gameObject.GetComponentInChildren(typeof(GUIText));
		PlayerPrefs.SetInt("Episode1", 1);
		PlayerPrefs.SetInt("Episode2", 1);
		PlayerPrefs.SetInt("Episode3", 1);
		// Missing keys fall back to difficulty 0 and graphics 1, which are the indices of Low and
		// Normal in the Options grids.
		if(PlayerPrefs.HasKey("difficulty"))
			yleis.difficulty = PlayerPrefs.GetInt ("difficulty");
		else
			yleis.difficulty = 0;

		if(PlayerPrefs.HasKey("graphics"))
			yleis.graphics = PlayerPrefs.GetInt ("graphics");
		else
			yleis.graphics = 1;
		
		// An entry has either a text label or a textured button; its offset, or its inset
		// rectangle, is rescaled once here, e.g. a pixelOffset of (100, 50) becomes (200, 100) at
		// kw = kh = 2.
		if(guit != null){
			float p = kw * guit.pixelOffset.x;
			guit.pixelOffset = new Vector2(p, guit.pixelOffset.y);
			p = kh *guit.pixelOffset.y;
			guit.pixelOffset = new Vector2(guit.pixelOffset.x, p);
		}else {
			guitx = (GUITexture)this.gameObject.GetComponentInChildren(typeof(GUITexture));
			float p = kw * guitx.pixelInset.x;
			guitx.pixelInset = new Rect(p, guitx.pixelInset.y, guitx.pixelInset.width, guitx.pixelInset.height);
			p = kh * guitx.pixelInset.y;
			guitx.pixelInset = new Rect(guitx.pixelInset.x, p, guitx.pixelInset.width, guitx.pixelInset.height);
			p = kw * guitx.pixelInset.width;
			guitx.pixelInset = new Rect(guitx.pixelInset.x, guitx.pixelInset.y, p, guitx.pixelInset.height);
			p = kh * guitx.pixelInset.height;
			guitx.pixelInset = new Rect(guitx.pixelInset.x, guitx.pixelInset.y, guitx.pixelInset.width, p);
		
		}
		// An episode whose PlayerPrefs flag is not 1 is shown grayed out.
		if(episodeName == "Episode1" && PlayerPrefs.GetInt (episodeName) != 1){
			if(guit != null)
				guit.material.color = Color.gray;
			if(renderer != null)
				renderer.material.color = Color.gray;
		}
		if(episodeName == "Episode2" && PlayerPrefs.GetInt (episodeName) != 1) {
			if(guit != null)
				guit.material.color = Color.gray;
			if(renderer != null)
				renderer.material.color = Color.gray;
		}
		if(episodeName == "Episode3" && PlayerPrefs.GetInt (episodeName) != 1) {
			if(guit != null)
				guit.material.color = Color.gray;
			if(renderer != null)
				renderer.material.color = Color.gray;
		}
	}
	// Update is called once per frame
	public void Update () {
		if(yleis.tasoIkkuna){
			// The horizontal scroll moves opposite to the finger delta, so the level grid follows
			// the finger.
			for(int i = 0;i  < Input.touches.Length; i++){
				if(Input.touches[i].phase == TouchPhase.Moved){
					scrollPosition.x -= Input.touches[i].deltaPosition.x;
				}
			}
			
			if(Input.GetKeyDown(KeyCode.Escape)){
				// Resetting selected to 0 stops OnGUI from drawing the window from the next GUI
				// pass.
				selected = 0;
				yleis.tasoIkkuna = !yleis.tasoIkkuna;
			}
			return;
		}
		if(yleis.ikkuna){
			if(Input.GetKeyDown(KeyCode.Escape)){
				selected = 0;
				yleis.ikkuna = !yleis.ikkuna;
			}
		return;
		}
		// Escape on the main screen opens the exit window only from the Exit entry; every entry
		// returns, so that frame handles no click.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(episodeName == "Exit"){
				yleis.ikkuna = !yleis.ikkuna;
				ikk = (GameObject)Instantiate(ikkuna);
			}
			return;
		}
		
		// The label is refreshed every frame from episodeName, and the click checks below compare
		// against this text, so an Episode entry responds as "Episode N" whatever text it started
		// with.
		guit = (GUIText)this.gameObject.GetComponentInChildren(typeof(GUIText));
		
		if(guit != null){
			if(episodeName == "Episode1")
				guit.text = "Episode 1";
			if(episodeName == "Episode2")
				guit.text = "Episode 2";
			if(episodeName == "Episode3")
				guit.text = "Episode 3";
		}

		if (Input.GetMouseButtonDown(0)){
			
			guit = (GUIText)this.gameObject.GetComponentInChildren(typeof(GUIText));
			
			if(guit != null){
				if(guit.HitTest(Input.mousePosition)){
					
					windowControl wCon = null;
					
					if(guit.text == "Demo"){
				
						guit.material.color = Color.red;
						// Saved progress is a sequence and a position, flattened to a level number
						// as seq * 6 + lkm + 1; seq = 1, lkm = 2 gives level 9.
						seq = PlayerPrefs.GetInt ("tieTestDrive" + "seqInd");
						lkm = PlayerPrefs.GetInt ("tieTestDrive" + "lkmInd");
						yleis.valittuTaso = seq * 6 + lkm + 1;
						Application.LoadLevel(5);
					}
					
					if(guit.text == "Episode 1"){
						yleis.tasoIkkuna = true;
						selected = 1;
						seq = PlayerPrefs.GetInt ("tie_highway" + "seqInd");
						lkm = PlayerPrefs.GetInt ("tie_highway" + "lkmInd");
						// luettuTaso is the highest level that tasoValinta draws as a clickable
						// button.
						luettuTaso = seq * 6 + lkm + 1;
					}

					if(guit.text == "Buy Episode 1" && PlayerPrefs.GetInt (episodeName) == 1){
						
						guit.material.color = Color.red;
						Application.LoadLevel(4);
					}

					if(guit.text == "Episode 2" && PlayerPrefs.GetInt (episodeName) == 1){
						yleis.tasoIkkuna = true;
						selected = 2;
						seq = PlayerPrefs.GetInt ("tie_kaupunki" + "seqInd");
						lkm = PlayerPrefs.GetInt ("tie_kaupunki" + "lkmInd");
						luettuTaso = seq * 6 + lkm + 1;
					}
					
					if(guit.text == "Buy Episode 2" && PlayerPrefs.GetInt (episodeName) == 1){
						guit.material.color = Color.red;
						Application.LoadLevel(4);
					}
					
					if(guit.text == "Episode 3" && PlayerPrefs.GetInt (episodeName) == 1){
						
						guit.material.color = Color.red;
						Application.LoadLevel(3);
					}
					
					if(guit.text == "Buy Episode 3" && PlayerPrefs.GetInt (episodeName) == 1){
						guit.material.color = Color.red;
						Application.LoadLevel(4);
					}
					
					if(guit.text == "Exit"){
						guit.material.color = Color.red;
						yleis.ikkuna = !yleis.ikkuna;
						ikk = (GameObject)Instantiate(ikkuna);
						// The spawned window gets a reference back to this menu entry through
						// windowControl.control.
						wCon = (windowControl)ikk.GetComponent(typeof(windowControl));
						wCon.control = this.gameObject;	
					}
					
					if(guit.text == "Options"){
						// Options reuses the shared ikkuna flag, so other entries ignore clicks
						// while selected = 5 shows the options window.
						yleis.ikkuna = !yleis.ikkuna;
						selected = 5;
						
					}
				}
			}//end of if(GUIText != null)
			
			else if(episodeName == "Store"){
				// Reached only when the entry has no GUIText; the Store entry is a GUITexture
				// button that loads scene 4.
				guitx = (GUITexture)this.gameObject.GetComponentInChildren(typeof(GUITexture));
				
				if(guitx != null){
					if(guitx.HitTest(Input.mousePosition)){
						guitx.color = Color.gray;
						Application.LoadLevel(4);
						
					}
				}
			}
		}
	}
	public void OnGUI(){
		
		
		// Only the instance whose click set selected draws, as a full-screen window; ids 0 and 1
		// keep the two windows apart.
		if(selected > 0){
			if(skin != null)
				GUI.skin = skin;
			if(selected == 5)
				GUI.Window(1, new Rect(0, 0, Screen.width, Screen.height), Options, "Options");
			else
				GUI.Window(0, new Rect(0, 0, Screen.width, Screen.height), tasoValinta, "");
		}
		
	}
	/// <summary>
	/// Lays out 18 level slots in 9 columns and 2 rows inside a scroll view 1800 * kw wide. Index
	/// is 2k + l + 1, so column k = 3, row l = 1 is level 8 at x = 560 kw, y = 140 kh. Levels up to
	/// luettuTaso are buttons labelled "E&lt;episode&gt;/&lt;level&gt;" that store the level in
	/// yleis.valittuTaso and load scene 1 or 2 by episode; higher ones are inert boxes.
	/// </summary>
	public void tasoValinta(int windowId){
		int index = 0;
		
		scrollPosition = GUI.BeginScrollView(new Rect(0,0, Screen.width, Screen.height), scrollPosition, new Rect (0,0, 1800 * kw, Screen.height), true, false);
		
		for(int k = 0; k < 9; k++){
			for(int l = 0;l < 2; l++){
				index = 2*k + l + 1;
				if(luettuTaso >= index){
					
					if(GUI.Button(new Rect( kw*20+kw*k*180, kh*20 + kh*l*120, kw*160, kh*80), "E" + selected + "/" + index)){
						
						yleis.valittuTaso = index;
						
						if(selected == 1)
							Application.LoadLevel(1);
						if(selected == 2)
							Application.LoadLevel(2);
						
					}
				}
				else 
					GUI.Box(new Rect( kw*20+kw*k*180, kh*20 + kh*l*120, kw*160, kh*80), "E" + selected + "/" + index);
			}
		}
		GUI.EndScrollView();	
	}
	/// <summary>
	/// Draws two single-column Low/Normal/High grids, difficulty on the left and graphics on the
	/// right; a changed index from 0 to 2 is stored in yleis and saved to PlayerPrefs at once,
	/// while unchanged values are not rewritten.
	/// </summary>
	public void Options(int windowId){
		
		int checkdiff = yleis.difficulty;
		int checkgraph = yleis.graphics;
		string[] options; 
		options = new string[3]; 
		options[0] ="Low"; 
		options[1] = "Normal"; 
		options[2]= "High";
		checkdiff = GUI.SelectionGrid(new Rect(25, 25, 240, 240), checkdiff,options,1);
		if(checkdiff != yleis.difficulty){
			yleis.difficulty = checkdiff;
			PlayerPrefs.SetInt ("difficulty", yleis.difficulty);
		}
		checkgraph = GUI.SelectionGrid(new Rect(240, 25, 240, 240), checkgraph,options,1);
		if(checkgraph != yleis.graphics){
			yleis.graphics = checkgraph;
			PlayerPrefs.SetInt ("graphics", yleis.graphics);
		}
	}
}
