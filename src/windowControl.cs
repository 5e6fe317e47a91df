/*
 * Shows one modal Unity IMGUI dialog at a time and pauses the game while it is open; the string
 * toiminto picks the dialog, which can be an exit/reload/menu confirmation, pause, help, options,
 * a weapon store, a training result or a tutorial. Start finds shared scene objects, scales the
 * layout rectangles from a 480x320 design to the screen, sets Time.timeScale to 0 and pushes the
 * first toiminto onto ikkunaArray. Each OnGUI call draws the window for the current toiminto. Help
 * and options push onto that stack, and SuljeIkkuna pops back to the previous entry; when the
 * stack is empty it restores time and destroys the window. Settings changed in the options window
 * are written both to the shared Yhteisalue object and to PlayerPrefs.
 */
using UnityEngine;
using System;

[System.Serializable]

public class windowControl : MonoBehaviour {

	/// <summary>
	/// Top-left corner of ikkuna, set by WindowSizeInit and OptionsInit.
	/// </summary>
	public float keskix;
	public float keskiy;

	public string teksti;
	public string teksti2;
	public string aika2;
	public string teksti3;
	public string aika3;
	public string teksti4;
	public string aika4;

	public string button1;
	public string button2;

	/// <summary>
	/// Chooses the dialog drawn by OnGUI; it normally equals the top of ikkunaArray, but the Menu
	/// buttons set "toMenu" without pushing it. "reload" and "toMenu" have no case in
	/// WindowSizeInit, so ikkuna keeps whatever size it already had.
	/// </summary>
	public string toiminto;
	/// <summary>
	/// Only sets the label of the second button in auto_hajosi: "menu" gives Continue, "menuscene"
	/// gives Close, and any other value gives Replay.
	/// </summary>
	public string alitoiminto;

	public GameObject control;
	public GUIStyle  style;
	public GUIStyle  styleLabel;
	public Yhteisalue yleis;
	public Vector2 scrollPosition=Vector2.zero;
	public liikutaAutosIxberel skript;
	public menuSceneControl skriptMenu;
	public GUISkin optSkin;
	/// <summary>
	/// Design-to-screen scale factors that skaalaa uses. The base is 480x320 for most dialogs and
	/// 800x480 for the full-screen ones. On a 960x640 screen the 480 base gives 2 and the 800 base
	/// gives 1.2.
	/// </summary>
	public float kw;
	public float kh;
	public Rect ikkuna;

	public GUITexture iconShotgun;
	public GUITexture naytto_reload;
	public GUITexture naytto_exit;
	public GUITexture naytto_menu;
	public GUITexture naytto_shoot;
	public GUITexture naytto_kaasu;
	public GUITexture naytto_jarru;
	public GUITexture naytto_gun;
	public GUITexture naytto_pistol;
	public GUITexture naytto_shotgun;
	public GUITexture naytto_tommygun;
	public GUITexture naytto_machine;
	public GUITexture naytto_mortar;
	public GUITexture naytto_car;
	/// <summary>
	/// Start fills this with five icons: index 0 is the pistol, followed by the tommygun, machine
	/// gun, shotgun and mortar. HelpIkkuna cycles through all five, and auto_hajosi shows indexes 1
	/// to 4.
	/// </summary>
	public GUITexture[] weapons;

	public Myymala m;
	/// <summary>
	/// Price labels for the four buyable weapons, read once in Start; they are empty strings if no
	/// store object was found.
	/// </summary>
	public string hinta1;
	public string hinta2;
	public string hinta3;
	public string hinta4;

	/// <summary>
	/// Set by a purchase button in auto_hajosi; while it is true, that window polls m.ilmoitus
	/// instead of showing the offer.
	/// </summary>
	public bool ostoKaynnissa;
	/// <summary>
	/// aika counts down window-function calls between icon changes in HelpIkkuna; i is the index of
	/// the weapon icon shown.
	/// </summary>
	public int aika;
	public int i;

	public Rect rectExit;
	public Rect rectTRC;
	public Rect rectABS;
	public Rect rectESP;
	public Rect rectDiff;
	public Rect rectGraph;
	public Rect rectFPS;
	public Rect rectFX;
	public Rect rectMusic;
	public Rect rectTree;
	public Rect rectShader;
	public Rect rectShadow;
	public Rect rectLabel1;
	public Rect rectLabel2;
	public Rect rectLabel3;
	public Rect rectLabel4;
	public Rect rectLabel5;
	public Font pieninF;
	public Font pieniF;
	public Font isoF;
	public AudioSource taustamusa;
	public GameObject klickAani;
	public GameObject autoGameObj;
	public GameObject menuGameObj;
	/// <summary>
	/// Stack of toiminto values: Start pushes the first one, Help and Options push theirs, and
	/// SuljeIkkuna pops.
	/// </summary>
	public UnityScript.Lang.Array ikkunaArray=new UnityScript.Lang.Array();
	public GameObject asetaMateriaalit;
	public highwayDrive2 script;


	public virtual void Start () {
		// Every lookup uses an exact scene object name, and a missing object leaves its field
		// null.
		GameObject x=GameObject.Find("Yhteisalue(Clone)");
		if(x!=null) yleis=(Yhteisalue)x.GetComponent(typeof(Yhteisalue));
		x=GameObject.Find("Taustamusaa(Clone)");
		if(x!=null){
			taustamusa=(AudioSource)x.GetComponent(typeof(AudioSource));
			taustamusa.Pause();
		}

		autoGameObj = GameObject.Find("L200-FBX_oma");
		// Paired with asetaIkkunaKiinni, which SuljeIkkuna sends when the last dialog closes.
		if(autoGameObj!=null) autoGameObj.SendMessage("asetaIkkunaAuki");
		menuGameObj = GameObject.Find("L200-FBX_menu");
		if(menuGameObj!=null) menuGameObj.SendMessage("asetaIkkunaAuki");

		// The first of the four road objects that exists supplies the highwayDrive2 that
		// OptionsIkkuna uses for the light toggle.
		x=GameObject.Find("tie_highway");
		if(x==null) x=GameObject.Find("tie_kaupunki");
		if(x==null) x=GameObject.Find("tie_motherShip");
		if(x==null) x=GameObject.Find("tieTestDrive");
		if(x!=null) script=(highwayDrive2)x.GetComponent(typeof(highwayDrive2));

		x=GameObject.Find("Store(Clone)");
		if(x!=null) m=(Myymala)x.GetComponent(typeof(Myymala));
		if(m!=null){
		hinta1=m.hinta("submachinegun");
		hinta2=m.hinta("machinegun");
		hinta3=m.hinta("shotgun");
		hinta4=m.hinta("mortar");
		} else {
			Debug.Log("windowControl myymälä on null !!!");
			hinta1=String.Empty;
			hinta2=String.Empty;
			hinta3=String.Empty;
			hinta4=String.Empty;
		}

		ostoKaynnissa=false;
		// kw and kh use the 480x320 base here, so every rect field is given in 480x320 design
		// units. On a 1440x960 screen kw and kh are 3, and a rect at (10,20,100,30) becomes
		// (30,60,300,90).
		kw=Screen.width/480f;
		kh=Screen.height/320f;

		rectExit=skaalaa(rectExit);
		rectTRC=skaalaa(rectTRC);
		rectABS=skaalaa(rectABS);
		rectESP=skaalaa(rectESP);
		rectDiff=skaalaa(rectDiff);
		rectFPS=skaalaa(rectFPS);
		rectGraph=skaalaa(rectGraph);
		rectTree=skaalaa(rectTree);
		rectShader=skaalaa(rectShader);
		rectShadow=skaalaa(rectShadow);
		rectLabel1=skaalaa(rectLabel1);
		rectLabel2=skaalaa(rectLabel2);
		rectLabel3=skaalaa(rectLabel3);
		rectLabel4=skaalaa(rectLabel4);
		rectLabel5=skaalaa(rectLabel5);
		rectFX=skaalaa(rectFX);
		rectMusic=skaalaa(rectMusic);

		// This may switch kw and kh to the 800x480 base. The rect fields are already scaled, so
		// only later skaalaa calls see the change.
		WindowSizeInit(toiminto);

		optSkin.font=pieniF;
		style.font=pieniF;
		styleLabel.font=pieniF;
		optSkin.button.font=pieniF;
		optSkin.label.font=pieniF;
		optSkin.toggle.font=pieniF;
		// Font sizes grow with screen width from a base of 20 at 480 px. On a 1920 px screen that
		// gives 80, and the half-size styleLabel gets 40.
		int ff=20;
		optSkin.button.fontSize=(int)(ff*Screen.width/480f);
		style.fontSize=(int)(ff*Screen.width/480f);
		styleLabel.fontSize=(int)(ff/2*Screen.width/480f);
		optSkin.label.fontSize=(int)(ff*Screen.width/480f);
		optSkin.toggle.fontSize=(int)(ff*Screen.width/480f);
		optSkin.textArea.fontSize=(int)(ff*Screen.width/480f);

		weapons=new GUITexture[5];
		weapons[0]=new GUITexture();
		weapons[0]=naytto_pistol;
		weapons[1]=new GUITexture();
		weapons[1]=naytto_tommygun;
		weapons[2]=new GUITexture();
		weapons[2]=naytto_machine;
		weapons[3]=new GUITexture();
		weapons[3]=naytto_shotgun;
		weapons[4]=new GUITexture();
		weapons[4]=naytto_mortar;

		aika=0;
		i=0;
		// A time scale of 0 freezes the game, but OnGUI still runs. It goes back to 1 in
		// SuljeIkkuna or before a level loads.
		Time.timeScale=0;

		ikkunaArray.push(toiminto);
		
		// The clone replaces the prefab reference, so Klick plays on the clone and OnDestroy
		// removes the clone rather than the prefab.
		if(klickAani!=null) klickAani=(GameObject)GameObject.Instantiate(klickAani);
	}

	public virtual void AsetaQualityLevel(int level){
		QualitySettings.SetQualityLevel(level);
	}

	/// <summary>
	/// When yleis.shadow is 1, turns on the light and LensFlare of the objects named Aurinko and
	/// Kuu; any other value turns them off. OptionsIkkuna calls this when no highwayDrive2 was
	/// found.
	/// </summary>
	public virtual void AsetaValo(){
		GameObject aurinko=GameObject.Find("Aurinko");
		GameObject kuu=GameObject.Find("Kuu");
		LensFlare lf=null;
		if(yleis.shadow==1){
		if(aurinko!=null){
			if(aurinko.light!=null) aurinko.light.enabled=true;
			lf=(LensFlare)aurinko.GetComponent(typeof(LensFlare));
			if(lf!=null) lf.enabled=true;
			}
		if(kuu!=null){
			if(kuu.light!=null) kuu.light.enabled=true;
			lf=(LensFlare)kuu.GetComponent(typeof(LensFlare));
			if(lf!=null) lf.enabled=true;
			}
		} else {
		if(aurinko!=null){
			if(aurinko.light!=null) aurinko.light.enabled=false;
			lf=(LensFlare)aurinko.GetComponent(typeof(LensFlare));
			if(lf!=null) lf.enabled=false;
			}
		if(kuu!=null){
			if(kuu.light!=null) kuu.light.enabled=false;
			lf=(LensFlare)kuu.GetComponent(typeof(LensFlare));
			if(lf!=null) lf.enabled=false;
			}
		}
	}

	/// <summary>
	/// Sets ikkuna and kw/kh for the given toiminto. Exit and menu get a fixed 480x320 window
	/// centred with integer halving: on a 1024x768 screen it sits at (272,224).
	/// </summary>
	public virtual void WindowSizeInit(string toiminto){

if(toiminto=="exit" || toiminto=="menu"){
	kw=Screen.width/480f;
	kh=Screen.height/320f;
	ikkuna.width=480;
	ikkuna.height=320;
	keskix=Screen.width/2-240;
	keskiy=Screen.height/2-160;

	ikkuna.x=keskix;
	ikkuna.y=keskiy;
	}

if(toiminto=="options") OptionsInit();
	
// These dialogs fill the screen on the 800x480 base, so design coordinates up to 800x480 cover the
// whole window.
if(toiminto=="train1_loppu" || toiminto=="auto_hajosi" || toiminto=="help" || toiminto=="pause"){
	kw=Screen.width/800f;
	kh=Screen.height/480f;
	ikkuna.width=Screen.width;
	ikkuna.height=Screen.height;
	keskix=0;
	keskiy=0;
	ikkuna.x=keskix;
	ikkuna.y=keskiy;
	}

// Half-size and centred: on an 800x600 screen the window is 400x300 at (200,150).
if(toiminto=="tutorial"){
	kw=Screen.width/480f;
	kh=Screen.height/320f;
	ikkuna.width=Screen.width/2f;
	ikkuna.height=Screen.height/2f;
	keskix=Screen.width/2f-ikkuna.width/2f;
	keskiy=Screen.height/2f-ikkuna.height/2f;

	ikkuna.x=keskix;
	ikkuna.y=keskiy;
	}

	}

	/// <summary>
	/// Pops the top dialog. If the stack is empty, it plays a click, restores time, clears
	/// yleis.ikkuna, turns the control text white, sends asetaIkkunaKiinni and destroys this
	/// object. Otherwise it restores the previous dialog and its sizing. For example, with [pause,
	/// help], pressing Back returns to pause with the 800x480 scaling.
	/// </summary>
	public virtual void SuljeIkkuna(){
	ikkunaArray.Pop();
	if(ikkunaArray.length<=0){ 
		Klick();
		Time.timeScale=1;
		if(yleis!=null) yleis.ikkuna=false;
		if(control!=null) control.guiText.material.color=Color.white;
		if(autoGameObj!=null) autoGameObj.SendMessage("asetaIkkunaKiinni");
		if(menuGameObj!=null) menuGameObj.SendMessage("asetaIkkunaKiinni");
Destroy(this.gameObject);
		} else {
	toiminto=(string)ikkunaArray[ikkunaArray.length-1];
	WindowSizeInit(toiminto);
		}
	}

	/// <summary>
	/// The click sound clone made in Start goes with the window, once its last click has played.
	/// </summary>
	public virtual void OnDestroy(){
	if(klickAani!=null) Destroy(klickAani,1f);
	}

	/// <summary>
	/// The volume is read from yleis.fx_volume on every play, so a new FX slider value takes effect
	/// at the next click.
	/// </summary>
	public virtual void Klick(){
	if(klickAani!=null && klickAani.audio!=null){
		if(yleis!=null) klickAani.audio.volume=yleis.fx_volume;
		klickAani.audio.Play();
		}
	}

	/// <summary>
	/// Each dialog gets its own window id, from 1 to 7; the four confirmation values share id 3. An
	/// unknown toiminto draws nothing.
	/// </summary>
	public virtual void OnGUI () {
	if(optSkin!=null) GUI.skin=optSkin;
	if(toiminto=="train1_loppu") GUI.Window (1, ikkuna, train1_loppu, teksti);
	else if(toiminto=="auto_hajosi") GUI.Window (2, ikkuna, auto_hajosi, teksti);
	else if(toiminto=="exit" || toiminto=="reload" 
		|| toiminto=="menu" || toiminto=="toMenu") 	
		GUI.Window (3, ikkuna, keskeytysIkkuna, teksti);
	else if(toiminto=="options") 
		GUI.Window (4, ikkuna, OptionsIkkuna, String.Empty);
	else if(toiminto=="help")
		GUI.Window (5, ikkuna, HelpIkkuna, String.Empty);
		else if(toiminto=="pause")
		GUI.Window (6, ikkuna, PauseIkkuna, teksti);
	else if(toiminto=="tutorial")
		GUI.Window (7, ikkuna, tutorial, "Tutorial");
	}


	/// <summary>
	/// Uses the current kw and kh, so the result depends on which dialog last set them. With kw=1.2
	/// and kh≈1.333, Rect(250,100,300,50) becomes (300,133.3,360,66.7).
	/// </summary>
	public virtual Rect skaalaa(Rect r){
		r.x=r.x*kw;
		r.y=r.y*kh;
		r.width=r.width*kw;
		r.height=r.height*kh;
		return r;
		}

	public virtual Rect move(Rect r){

Rect r2=new Rect();
float w1,h1;
	w1=ikkuna.width/480;
	h1=ikkuna.height/320;
	w1=1;	
	h1=1;	
r2.Set(r.x,r.y,r.width*w1,r.height*h1);
		return r2;
	}

	public virtual void  tutorial (int windowId) {
		// The edited text that TextArea returns is not stored, so teksti stays as it was set.
		GUI.TextArea(new Rect(5,45,ikkuna.width-10,ikkuna.height-50),teksti);
		}


	public virtual void keskeytysIkkuna( int windowId) {
	// While "toMenu" is active the window shows only its title, "Loading menu...", with no
	// buttons, until the scene loads.
	if(toiminto=="toMenu") return;
	// These buttons use fixed pixel positions inside the 480x320 window and are not scaled. Yes
	// resumes time, audio and skript, then saves the score and reloads, quits or loads scene 0
	// depending on toiminto.
	if( GUI.Button(new Rect(80,160,120,80), "Yes")){ 
		Time.timeScale=1;
		AudioListener.pause=false;
		if(skript!=null) skript.pause=false;
		if(toiminto=="reload"){
			if(skript!=null) skript.TalletaPisteet();
			Application.LoadLevel(Application.loadedLevel);
		}
		if(toiminto=="exit"){
			if(skript!=null) skript.TalletaPisteet();
			Application.Quit();
		}
		if(toiminto=="menu") {
			if(skript!=null) skript.TalletaPisteet();
			Application.LoadLevel(0);
		}
		}
	if( GUI.Button(new Rect(280,160,120,80), "No")){ 
		SuljeIkkuna();
		}

	}

	public virtual void PauseIkkuna(int windowId) {

		// The else stops the other buttons from being drawn in the same call once Continue has
		// closed the dialog.
		if(GUI.Button(skaalaa(new Rect(250,100,300,50)), "Continue")) SuljeIkkuna();
		else {
		// The colour stays in the shared skin, so later buttons also draw white.
		optSkin.button.normal.textColor=Color.white;
		if(GUI.Button(skaalaa(new Rect(250,175,300,50)), "Menu")){
			Klick();
			toiminto="toMenu";
			teksti="Loading menu...";
			Time.timeScale=1;
			AudioListener.pause=false;
			Application.LoadLevel(0);

		}
		if(GUI.Button(skaalaa(new Rect(250,250,300,50)), "Help")){
			Klick();
			toiminto="help";
			// Help needs no resize, because WindowSizeInit gives help and pause the same
			// full-screen 800x480 layout.
			ikkunaArray.push(toiminto);
			}
		if(GUI.Button(skaalaa(new Rect(250,325,300,50)), "Options")){
			Klick();
			// Options uses the 480 base, so OptionsInit runs before it is pushed, and Back then
			// restores the pause sizing through SuljeIkkuna.
			OptionsInit();
			toiminto="options";
			ikkunaArray.push(toiminto);
			}
		}
	}

	/// <summary>
	/// Draws an icon with two caption lines below it, each 30 design units wider than the icon on
	/// both sides. The label font is set relative to screen height, 12 at 320 px, and then put
	/// back.
	/// </summary>
	public virtual void kuva(Rect r, Texture t, string s1, string s2){
GUI.DrawTexture(r,t);
int font=optSkin.label.fontSize;
optSkin.label.fontSize=(int)(12*Screen.height/320f);
GUI.Label(new Rect(r.x-kw*30,r.bottom,r.width+kw*60,kh*25),s1);
GUI.Label(new Rect(r.x-kw*30,r.bottom+kh*20,r.width+kw*60,kh*25),s2);
optSkin.label.fontSize=font;
		}

	public virtual void HelpIkkuna(int windowId) {
		if(GUI.Button(skaalaa(new Rect(300,125,200,50)), "Back")){
			Klick();
			SuljeIkkuna();
			} else	{
		
		kuva(skaalaa(new Rect(20,70,100,50)),naytto_car.texture,"Damage","indicator");
		kuva(skaalaa(new Rect(20,190,100,100)),naytto_shoot.texture,"Shoot",String.Empty);
		kuva(skaalaa(new Rect(20,340,100,100)),naytto_jarru.texture,"Brake",String.Empty);
		kuva(skaalaa(new Rect(200,340,100,50)),naytto_reload.texture,"Turn the car","the right way up");
		kuva(skaalaa(new Rect(550,340,75,75)),naytto_exit.texture,"Pause",String.Empty);
		kuva(skaalaa(new Rect(680,340,100,100)),naytto_kaasu.texture,"Accelerator",String.Empty);
		// The weapon icon changes every 121 calls of this window function, which runs once per GUI
		// event rather than per frame. The counter does not depend on the time scale, and after
		// index 4 it wraps back to 0.
		kuva(skaalaa(new Rect(680,190,100,50)),weapons[i].texture,"Change","weapon");
		
		if(aika<=0) {
			aika=120;i++;
			if(i>=weapons.Length) i=0;
		} else aika=aika-1;

		}
	}

	public virtual void train1_loppu(int windowId) {
	
		// button1 picks the layout. "Play" resets the skript timer, stops the car and closes the
		// window. "Replay" shows two result rows and reloads the level. Any other value leaves
		// only the Menu button.
		if(button1=="Play"){
		GUI.Label(skaalaa(new Rect(200,100,400,50)), teksti3);
		if(GUI.Button(skaalaa(new Rect(325,175,150,50)), "Play")){
			if(skript!=null){
				skript.ajastinTarkistus=false;
				skript.ajastinAika=0;
				skript.pysaytaAuto();
			}
			Klick();
			SuljeIkkuna();
		return;
			}
		} else
		if(button1=="Replay"){
		GUI.Label(skaalaa(new Rect(100,250,400,50)),  teksti2);
		GUI.Label(skaalaa(new Rect(500,250,200,50)),  aika2);
		GUI.Label(skaalaa(new Rect(100,325,400,50)), teksti3);
		GUI.Label(skaalaa(new Rect(500,325,200,50)), aika3);
		if(GUI.Button(skaalaa(new Rect(325,175,150,50)), "Play")){
			Klick();yleis.setAjastinIkkuna(false);
			if(skript!=null){
				skript.ajastinTarkistus=false;
				skript.ajastinAika=0;
				skript.pysaytaAuto();
			}
			SuljeIkkuna();
			Destroy(this.gameObject);
			Application.LoadLevel(Application.loadedLevel);
		return;
			}
		}

		optSkin.button.normal.textColor=Color.white;
		if(GUI.Button(skaalaa(new Rect(50,400,150,50)), "Menu")){
		Klick();
		toiminto="toMenu";
		teksti="Loading menu...";
		Time.timeScale=1;
		AudioListener.pause=false;
		Application.LoadLevel(0);

		}
	}

	public virtual void auto_hajosi(int windowId) {

	// Two states. The offer comes first; after a purchase, m.ilmoitus is polled each call. An
	// empty value means keep waiting, "OK" reloads the level, and any other text is shown as the
	// failure reason along with Menu and Replay.
	if(ostoKaynnissa){
optSkin.label.fontSize=40;
		GUI.Label(skaalaa(new Rect(50,75,700,100)), "Please wait.");
		GUI.Label(skaalaa(new Rect(50,150,700,100)), "Configuring new weapon...");
optSkin.label.fontSize=40;
		String str=null;
		str = m.ilmoitus;
		if(str!=String.Empty){
		if(str=="OK"){
		ostoKaynnissa=false;
		Time.timeScale=1;
		AudioListener.pause=false;
		Application.LoadLevel(Application.loadedLevel);
			} else {
		// The failure lines are drawn in the same positions as the waiting lines.
		GUI.Label(skaalaa(new Rect(50,75,700,100)), "Configuration failed:");
		GUI.Label(skaalaa(new Rect(50,150,700,100)), str);
		optSkin.button.normal.textColor=Color.white;
		if(GUI.Button(move(skaalaa(new Rect(300,475,200,100))), "Menu")){
			Klick();
			Time.timeScale=1;
			AudioListener.pause=false;
			Application.LoadLevel(0);
		}
		if(GUI.Button(move(skaalaa(new Rect(50,475,200,100))), "Replay")){
			Klick();
			AudioListener.pause=false;
			Time.timeScale=1;
			Application.LoadLevel(Application.loadedLevel);
		}
		}
	}
	} else {
// kh here comes from the 800x480 base set for this dialog.
optSkin.label.fontSize=(int)(kh*34);
GUI.Label(skaalaa(new Rect(50,40,700,100)), "It will be more fun playing");	
GUI.Label(skaalaa(new Rect(50,80,700,100)), "with a decent weapon");	
// Only the third line is red; white is restored so the following labels are not affected.
optSkin.label.normal.textColor=Color.red;
GUI.Label(skaalaa(new Rect(50,120,700,100)), "with unlimited ammo !");	
optSkin.label.normal.textColor=Color.white;
GUI.Label(skaalaa(new Rect(50,160,700,100)), "Would You like to buy one ?");	
// The four pictures line up with the four price buttons below them.
GUI.DrawTexture(skaalaa(new Rect(0,215,200,100)),weapons[1].texture);
GUI.DrawTexture(skaalaa(new Rect(200,215,200,100)),weapons[2].texture);
GUI.DrawTexture(skaalaa(new Rect(400,215,200,100)),weapons[3].texture);
GUI.DrawTexture(skaalaa(new Rect(600,215,200,100)),weapons[4].texture);

		// A weapon that cannot be bought, or a missing store, shows a "Bought" box instead of a
		// button.
		if(m!=null && m.ostettavissa("submachinegun")){
		optSkin.button.normal.textColor=Color.red;
		if(GUI.Button(skaalaa(new Rect(10,300,180,60)), hinta1)){
			Klick();
			m.osta("submachinegun");
			ostoKaynnissa=true;
			}		
			} else {
		optSkin.button.normal.textColor=Color.white;
		GUI.Box(skaalaa(new Rect(10,300,180,60)),"Bought");
			}

		if(m!=null && m.ostettavissa("machinegun")){
		optSkin.button.normal.textColor=Color.red;
		if(GUI.Button(skaalaa(new Rect(210,300,180,60)), hinta2)){
			Klick();
			m.osta("machinegun");
			ostoKaynnissa=true;
			}		
			} else {
		optSkin.button.normal.textColor=Color.white;
		GUI.Box(skaalaa(new Rect(210,300,180,60)),"Bought");
			}

		if(m!=null && m.ostettavissa("shotgun")){
		optSkin.button.normal.textColor=Color.red;
		if(GUI.Button(skaalaa(new Rect(410,300,180,60)), hinta3)){
			Klick();
			m.osta("shotgun");
			ostoKaynnissa=true;
			}		
			} else {
		optSkin.button.normal.textColor=Color.white;
		GUI.Box(skaalaa(new Rect(410,300,180,60)),"Bought");
			}

		if(m!=null && m.ostettavissa("mortar")){
		optSkin.button.normal.textColor=Color.red;
		if(GUI.Button(skaalaa(new Rect(610,300,180,60)), hinta4)){
			Klick();
			m.osta("mortar");
			ostoKaynnissa=true;
			}		
			} else {
		optSkin.button.normal.textColor=Color.white;
		GUI.Box(skaalaa(new Rect(610,300,180,60)),"Bought");
			}


optSkin.button.normal.textColor=Color.white;
		if(GUI.Button(move(skaalaa(new Rect(432,385,200,60))), "Menu")){
			Klick();
		toiminto="toMenu";
		teksti="Loading menu...";
		AudioListener.pause=false;
		Time.timeScale=1;
		Application.LoadLevel(0);

		} else {
		String napinTeksti=null;
		// Only the "Replay" label reloads the level; Continue and Close go through SuljeIkkuna.
		if(alitoiminto=="menu") napinTeksti="Continue"; 
		else if (alitoiminto=="menuscene") napinTeksti="Close";
		else napinTeksti="Replay";
			if(GUI.Button(move(skaalaa(new Rect(166,385,200,60))), napinTeksti)){
			Klick();
			if(napinTeksti=="Replay"){
				AudioListener.pause=false;
				Time.timeScale=1;
				Application.LoadLevel(Application.loadedLevel);
				} else SuljeIkkuna();

				}
			}

		}
	}

	/// <summary>
	/// Uses the same 480x320 base as the rect fields scaled in Start, so those fields and the
	/// skaalaa calls in OptionsIkkuna agree.
	/// </summary>
	public virtual void OptionsInit(){
		kw=Screen.width/480f;
		kh=Screen.height/320f;
		ikkuna.width=Screen.width;
		ikkuna.height=Screen.height;
		keskix=0;
		keskiy=0;
		ikkuna.x=keskix;
		ikkuna.y=keskiy;
	}
		
	public virtual void OptionsIkkuna(int windowId) {

// Each grid starts from the current yleis value and writes yleis and PlayerPrefs only when the
// choice differs, so nothing is saved on calls with no change. Indexes 0 to 2 mean Low, Normal and
// High.
int vaikeus=yleis.difficulty;
int varjotus=yleis.shadowQuality;
int tree=yleis.tree;
int shaderi=yleis.shader;
String[] vaihtoehdot={"Low","Normal","High"};
GUI.skin=optSkin;
String valoTila=null;
String fpsTila=null;

GUI.BeginGroup(rectDiff,"Difficulty",style);
// The one-column grid sits below the group title, offset by style.fontSize pixels.
vaikeus=GUI.SelectionGrid(new Rect(0,style.fontSize,rectDiff.width,rectDiff.height-style.fontSize),vaikeus,vaihtoehdot,1);
	if(vaikeus!=yleis.difficulty) {
		Klick();
		yleis.difficulty=vaikeus;
		PlayerPrefs.SetInt("difficulty",yleis.difficulty);
		PlayerPrefs.Save();
		}
GUI.EndGroup();

GUI.BeginGroup(rectGraph,"Shadow",style);
varjotus=GUI.SelectionGrid(new Rect(0,style.fontSize,rectGraph.width,rectGraph.height-style.fontSize),varjotus,vaihtoehdot,1);
	if(varjotus!=yleis.shadowQuality) {
		yleis.shadowQuality=varjotus;
		Klick();
		PlayerPrefs.SetInt("shadowQuality",yleis.shadowQuality);
		PlayerPrefs.Save();
		// Shadow and shader changes each create a new instance of asetaMateriaalit.
		Instantiate(asetaMateriaalit);
		}
GUI.EndGroup();

GUI.BeginGroup(rectShader,"Shader",style);
shaderi=GUI.SelectionGrid(new Rect(0,style.fontSize,rectShader.width,rectShader.height-style.fontSize),shaderi,vaihtoehdot,1);
	if(shaderi!=yleis.shader) {
		Klick();
		yleis.shader=shaderi;
		PlayerPrefs.SetInt("shader",yleis.shader);
		PlayerPrefs.Save();
		Instantiate(asetaMateriaalit);
		}
GUI.EndGroup();

GUI.BeginGroup(rectTree,"Trees",style);
tree=GUI.SelectionGrid(new Rect(0,style.fontSize,rectTree.width,rectTree.height-style.fontSize),tree,vaihtoehdot,1);
	if(tree!=yleis.tree) {
		Klick();
		yleis.tree=tree;
		PlayerPrefs.SetInt("tree",yleis.tree);
		PlayerPrefs.Save();
		}
GUI.EndGroup();

// The larger label and toggle fonts stay in the shared skin after this window closes.
optSkin.label.fontSize=(int)(22*Screen.width/480f);
optSkin.toggle.fontSize=(int)(22*Screen.width/480f);

// FPS shows "on" only when the value is 1; pressing the button sets it to 0 or 1.
if(yleis.FPS==1) fpsTila="on";
else fpsTila="off";

if(GUI.Button(rectFPS,"FPS "+fpsTila)){
	Klick();
	if(fpsTila=="on") yleis.FPS=0;
	else yleis.FPS=1;
	PlayerPrefs.SetInt("FPS",yleis.FPS);
	PlayerPrefs.Save();
	}

if(yleis.shadow==1) valoTila="on";
else valoTila="off";

if(GUI.Button(rectShadow,"Light "+valoTila)){
	Klick();
	if(valoTila=="on") yleis.shadow=0;
	else yleis.shadow=1;
	PlayerPrefs.SetInt("shadow",yleis.shadow);
	PlayerPrefs.Save();
	// The lighting change goes through highwayDrive2 when it was found, and through AsetaValo
	// otherwise.
	if(script!=null) script.AsetaValoisuus(); 
	else AsetaValo();
	}

GUI.Label(rectLabel1,SystemInfo.deviceModel+" CPU count="+SystemInfo.processorCount,styleLabel);
GUI.Label(rectLabel2,"Memory="+SystemInfo.systemMemorySize,styleLabel);
GUI.Label(rectLabel3,SystemInfo.graphicsDeviceVendor,styleLabel);
GUI.Label(rectLabel4,SystemInfo.graphicsDeviceName+" "+SystemInfo.graphicsDeviceID,styleLabel);
GUI.Label(rectLabel5,"G Mem="+SystemInfo.graphicsMemorySize+" ShaderL="+SystemInfo.graphicsShaderLevel+
" Shad="+SystemInfo.supportsShadows,styleLabel);

GUI.Label(skaalaa(new Rect(355,0,120,25)),  "Volume");
GUI.Label(skaalaa(new Rect(345,30,70,25)),  "FX");
// Each slider has 1 at the top and 0 at the bottom. Music volume applies to taustamusa at once,
// while both volumes reach PlayerPrefs only when Back is pressed.
yleis.fx_volume=GUI.VerticalSlider(rectFX,yleis.fx_volume,1f,0f);
GUI.Label(skaalaa(new Rect(405,30,70,25)),  "Music");
yleis.music_volume=GUI.VerticalSlider(rectMusic,yleis.music_volume,1f,0f);
	if(taustamusa!=null) taustamusa.volume=yleis.music_volume;

// Saves the volumes, obstacles and FPS, reapplies lighting through highwayDrive2, then returns via
// SuljeIkkuna.
if(GUI.Button(rectExit,"Back")){
		Klick();
		AudioListener.pause=false;
		PlayerPrefs.SetFloat("music_volume",yleis.music_volume);
		PlayerPrefs.SetFloat("fx_volume",yleis.fx_volume);
		PlayerPrefs.SetFloat("obstacles",yleis.obstacles);
		PlayerPrefs.SetInt("FPS",yleis.FPS);
		PlayerPrefs.Save();
		if(script!=null) script.AsetaValoisuus();
		SuljeIkkuna();
		}

GUI.skin=optSkin;
	}


}
