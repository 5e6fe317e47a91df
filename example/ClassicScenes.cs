/*
 * Builds the earlier generation's scenes in code. Menu assembles a loader, GUIText episode
 * buttons, a store button and an exit-window prefab, and every one of them is tied to a single
 * Yhteisalue object. Episode assembles three road prefabs, HUD textures, gauges, the car with its
 * wheels, sounds, smoke and weapon prefabs, and a pause menu with its own camera. Small helpers
 * make parented children, pixel-sized GUITextures, child audio sources and prefabs. Each helper
 * returns the new object, so its call can sit inside a field assignment.
 */
using UnityEngine;

/// <summary>The earlier generation's scenes: 0 the loader and episode menu, 1..3 a road with the earlier car.</summary>
public static class ClassicScenes
{
	public static void Menu()
	{
		new GameObject("Loader").AddComponent<menu>();

		// The shared area keeps itself over loads (DontDestroyOnLoad), so a return to the menu finds it.
		GameObject yhteis = GameObject.Find("Yhteisalue(Clone)");
		// Instantiate names its copy after the source plus "(Clone)". On a later call, this Find
		// therefore matches the copy made below, not the prefab y itself.
		if (yhteis == null)
		{
			GameObject y = new GameObject("Yhteisalue");
			y.AddComponent<Yhteisalue>();
			Host.MakePrefab(y);
			yhteis = (GameObject)Object.Instantiate(y);
		}
		// The buttons and the store all get this one Yhteisalue reference, whether it was found or
		// just made.
		Yhteisalue yleis = yhteis.GetComponent<Yhteisalue>();

		// The exit window is set up and made into a prefab, then handed to every MenuNappi button
		// as ikkuna instead of being shown here.
		GameObject ikkuna = new GameObject("ExitIkkuna");
		windowControl w = ikkuna.AddComponent<windowControl>();
		w.toiminto = "exit";
		w.teksti = "Exit the game?";
		// Skin, styles and font are new default instances, so none of these window fields is left
		// null.
		w.optSkin = new GUISkin();
		w.style = new GUIStyle();
		w.styleLabel = new GUIStyle();
		w.pieniF = new Font();
		Host.MakePrefab(ikkuna);

		// GUIText buttons placed for a 480x320 screen (MenuControl scales them), low enough that the tap
		// that opens a window does not also land on a button of it. Each button handles Escape against the
		// shared flags in turn: Options comes first, so that Escape closes its window, Exit comes last, so
		// that the exit window it opens stays marked open.
		MenuNappi("Options", "Options", 200, 45, yleis, ikkuna);
		MenuNappi("Episode1", "Episode 1", 20, 95, yleis, ikkuna);
		MenuNappi("Episode2", "Episode 2", 20, 70, yleis, ikkuna);
		MenuNappi("Episode3", "Episode 3", 20, 45, yleis, ikkuna);
		MenuNappi("Demo", "Demo", 200, 95, yleis, ikkuna);

		GameObject store = new GameObject("Store");
		// A GUITexture with zero transform scale takes its whole on-screen size from pixelInset.
		// Here that is a 60x40 box from x 400 to 460 and y 20 to 60 of the 480x320 layout.
		store.transform.localScale = Vector3.zero;
		GUITexture tx = store.AddComponent<GUITexture>();
		tx.texture = Parts.Tex("Store");
		tx.pixelInset = new Rect(400, 20, 60, 40);
		// The store shares MenuControl with the text buttons and is told apart by episodeName
		// "Store". Unlike them, it gets no ikkuna.
		MenuControl s = store.AddComponent<MenuControl>();
		s.episodeName = "Store";
		s.yleis = yleis;

		// Exit is created after Store so that it stays the last MenuControl button built, which
		// the Escape ordering above depends on.
		MenuNappi("Exit", "Exit", 200, 70, yleis, ikkuna);
	}

	/// <summary>
	/// Makes one GUIText button at a pixel offset. nimi becomes both the object name and
	/// MenuControl's episodeName, while teksti is only the shown label.
	/// </summary>
	static void MenuNappi(string nimi, string teksti, float x, float y, Yhteisalue yleis, GameObject ikkuna)
	{
		GameObject nappi = new GameObject(nimi);
		GUIText t = nappi.AddComponent<GUIText>();
		t.text = teksti;
		t.font = new Font();
		t.pixelOffset = new Vector2(x, y);
		MenuControl m = nappi.AddComponent<MenuControl>();
		m.episodeName = nimi;
		m.yleis = yleis;
		m.ikkuna = ikkuna;
	}

	/// <summary>
	/// All three roads are built as prefabs through Tie and handed to main as taso1, taso2 and
	/// taso3.
	/// </summary>
	public static void Episode(int index)
	{
		main m = new GameObject("main").AddComponent<main>();
		m.taso1 = Tie("tie_highway");
		m.taso2 = Tie("tie_kaupunki");
		m.taso3 = Tie("tie_motherShip");

		// HUD: LiikutaAutoa finds these by name and lays them out for the screen.
		GUITexture shoot = Kuva("shoot_button", 0, 0, 100, 100);
		// Only the shoot texture is kept, for the car's naytto_shoot. The pedals are 100x100
		// pixels and the three icons 50x50, with no reference kept here.
		Kuva("Poljin_jarru", 0, 0, 100, 100);
		Kuva("Poljin_kaasu", 0, 0, 100, 100);
		Kuva("icon_replay50x50", 0, 0, 50, 50);
		Kuva("icon_exit50x50", 0, 0, 50, 50);
		Kuva("icon_valikkoon50x50", 0, 0, 50, 50);
		new GameObject("Naytto_matka").AddComponent<GUIText>();
		new GameObject("Naytto_pisteet").AddComponent<GUIText>();

		// The gauge group sits at (0, 2, 3). Its needles sit 0.01 toward -z from their dials and
		// its two lights 0.1 above, all relative to the group.
		GameObject mittarit = new GameObject("mittarit");
		mittarit.transform.position = new Vector3(0, 2, 3);
		mittari g = mittarit.AddComponent<mittari>();
		g.mittari1 = Lapsi(mittarit, "mittari1", new Vector3(0, 0, 0)).transform;
		g.mittari2 = Lapsi(mittarit, "mittari2", new Vector3(0, 0, 0)).transform;
		g.viisari1 = Lapsi(mittarit, "viisari1", new Vector3(0, 0, -0.01f)).transform;
		g.viisari2 = Lapsi(mittarit, "viisari2", new Vector3(0, 0, -0.01f)).transform;
		g.valo1 = Lapsi(mittarit, "valo1", new Vector3(0, 0.1f, 0)).AddComponent<Light>();
		g.valo2 = Lapsi(mittarit, "valo2", new Vector3(0, 0.1f, 0)).AddComponent<Light>();

		// gameControl buttons at the right edge
		GUITexture lopeta = Kuva("End Game", -100, 0, 100, 40);
		lopeta.transform.position = new Vector3(1, 0.65f, 0);
		// gameControl takes its action from toiminto, which here equals the object name.
		lopeta.gameObject.AddComponent<gameControl>().toiminto = "End Game";
		GUITexture valikkoon = Kuva("Menu", -100, 0, 100, 40);
		valikkoon.transform.position = new Vector3(1, 0.5f, 0);
		valikkoon.gameObject.AddComponent<gameControl>().toiminto = "Menu";

		// The name carries the "(Clone)" suffix that an instantiated copy would have, although the
		// car is built directly.
		GameObject auto = new GameObject("L200-FBX_oma(Clone)");
		auto.transform.position = new Vector3(0, 0.5f, 0);
		// The car is a 1500 kg body with a 2 x 1.5 x 4.5 box. It starts at y 0.5, and each road's
		// surface top is at y 0 (see Tie).
		auto.AddComponent<Rigidbody>().mass = 1500;
		auto.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4.5f);
		auto.AddComponent<AudioSource>();
		LiikutaAutoa a = auto.AddComponent<LiikutaAutoa>();
		// Two wheel sets share the same four corners, x ±0.8 and z ±1.4, at 0.3 below the body's
		// origin. The uppercase names get WheelColliders, and the lowercase ones stay bare
		// transforms.
		a.takapyoraVasen = Lapsi(auto, "WheelRL", new Vector3(-0.8f, -0.3f, -1.4f)).AddComponent<WheelCollider>();
		a.takapyoraOikea = Lapsi(auto, "WheelRR", new Vector3(0.8f, -0.3f, -1.4f)).AddComponent<WheelCollider>();
		a.etupyoraVasen = Lapsi(auto, "WheelFL", new Vector3(-0.8f, -0.3f, 1.4f)).AddComponent<WheelCollider>();
		a.etupyoraOikea = Lapsi(auto, "WheelFR", new Vector3(0.8f, -0.3f, 1.4f)).AddComponent<WheelCollider>();
		a.wheelFL = Lapsi(auto, "wheelFL", new Vector3(-0.8f, -0.3f, 1.4f)).transform;
		a.wheelFR = Lapsi(auto, "wheelFR", new Vector3(0.8f, -0.3f, 1.4f)).transform;
		a.wheelRL = Lapsi(auto, "wheelRL", new Vector3(-0.8f, -0.3f, -1.4f)).transform;
		a.wheelRR = Lapsi(auto, "wheelRR", new Vector3(0.8f, -0.3f, -1.4f)).transform;
		a.naytto_shoot = shoot;
		a.gun = Lapsi(auto, "gun", new Vector3(0, 1, 2)).AddComponent<ParticleEmitter>();
		// moottoriKay is a bare clip. The other sounds each get their own child AudioSource
		// through Aani.
		a.moottoriKay = new AudioClip();
		a.aaniLahde = Aani(auto, "aseAani");
		a.aaniLahdePieni = Aani(auto, "tormaysAaniPieni");
		a.aaniLahdeKeski = Aani(auto, "tormaysAaniKeski");
		a.aaniLahdeSuuri = Aani(auto, "tormaysAaniSuuri");
		a.aanilahdeBell = Aani(auto, "kello");
		a.savuValkoinen = Lapsi(auto, "savuValkoinen", Vector3.zero);
		a.savuMusta = Lapsi(auto, "savuMusta", Vector3.zero);
		a.savuMustempi = Lapsi(auto, "savuMustempi", Vector3.zero);
		a.savuTuli = Lapsi(auto, "savuTuli", Vector3.zero);
		a.savuTuli_loppu = Lapsi(auto, "savuTuli_loppu", Vector3.zero);
		// rajahdys stays a child of the car and gets a ParticleEmitter. tormays_rajahdys and the
		// four weapons are separate prefabs.
		a.rajahdys = Lapsi(auto, "rajahdys", Vector3.zero);
		a.rajahdys.AddComponent<ParticleEmitter>();
		a.tormays_rajahdys = Prefab("tormays_rajahdys");
		a.weapon1 = Prefab("Pistol");
		a.weapon2 = Prefab("Custom");
		a.weapon3 = Prefab("Machine");
		a.weapon4 = Prefab("Assault");

		// The pause menu, picked by a ray from its own camera: Continue and Menu, and the weapons in a row
		// above (at 800x480 the screen points are 400,240 / 400,323 and 275,157 358,157 442,157 525,157).
		GameObject kamera = new GameObject("Kamera2(Clone)");
		// The pause camera sits 100 up and 10 behind MenuPause, far above the road, and faces
		// along +z toward it.
		kamera.transform.position = new Vector3(0, 100, -10);
		kamera.AddComponent<Camera>();
		GameObject pause = new GameObject("MenuPause");
		pause.transform.position = new Vector3(0, 100, 0);
		pause.AddComponent<MenuControl2>();
		Lapsi(pause, "continue", new Vector3(0, 0, 0)).AddComponent<BoxCollider>();
		Lapsi(pause, "menu", new Vector3(0, -2, 0)).AddComponent<BoxCollider>();
		string[] aseet = { "Pistol_coll", "Custom_coll", "Machine_coll", "Assault_coll" };
		// x = -3 + 2i places the four weapon colliders at -3, -1, 1 and 3, two units apart, in a
		// row 2 above Continue.
		for (int i = 0; i < aseet.Length; i++)
			Lapsi(pause, aseet[i], new Vector3(-3 + 2 * i, 2, 0)).AddComponent<BoxCollider>();
	}

	/// <summary>
	/// Makes a road prefab with highwayDrive2. Its surface child, tagged "Tie", has a 20 x 1 x 1000
	/// box centred 0.5 down, so the box top is at y 0. A default 1-unit obstacle box at z 30 rests
	/// on that top.
	/// </summary>
	static GameObject Tie(string nimi)
	{
		GameObject tie = new GameObject(nimi);
		tie.AddComponent<highwayDrive2>();
		GameObject pinta = Lapsi(tie, "tie", new Vector3(0, -0.5f, 0));
		pinta.tag = "Tie";
		pinta.AddComponent<BoxCollider>().size = new Vector3(20, 1, 1000);
		Lapsi(tie, "este", new Vector3(0, 0.5f, 30)).AddComponent<BoxCollider>();
		Host.MakePrefab(tie);
		return tie;
	}

	/// <summary>
	/// The parent is set before localPosition, so paikka is measured from the parent rather than
	/// from the world origin.
	/// </summary>
	static GameObject Lapsi(GameObject vanhempi, string nimi, Vector3 paikka)
	{
		GameObject go = new GameObject(nimi);
		go.transform.parent = vanhempi.transform;
		go.transform.localPosition = paikka;
		return go;
	}

	/// <summary>
	/// Zero scale makes pixelInset the whole size. The texture comes from Parts.Tex under the same
	/// name as the object.
	/// </summary>
	static GUITexture Kuva(string nimi, float x, float y, float w, float h)
	{
		GameObject go = new GameObject(nimi);
		go.transform.localScale = Vector3.zero;
		GUITexture t = go.AddComponent<GUITexture>();
		t.texture = Parts.Tex(nimi);
		t.pixelInset = new Rect(x, y, w, h);
		return t;
	}

	static AudioSource Aani(GameObject vanhempi, string nimi)
	{
		// The child sits at the parent's origin, with a new clip of its own.
		AudioSource a = Lapsi(vanhempi, nimi, Vector3.zero).AddComponent<AudioSource>();
		a.clip = new AudioClip();
		return a;
	}

	static GameObject Prefab(string nimi)
	{
		// An empty object of that name, marked by Host.MakePrefab and returned.
		GameObject go = new GameObject(nimi);
		Host.MakePrefab(go);
		return go;
	}
}
