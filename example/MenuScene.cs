/*
 * Builds the main menu scene. A single menuSceneControl on the menu object receives fonts, skins,
 * styles, layout rects, the shared-area, store, sound and window prefabs, weapon icons, a gun with
 * its sound, obstacle and scrap prefabs, and a camera rig. The pieniF font, option skin, click
 * sound and materials object are each made once and passed to both the controller and the timer
 * window. The controller's weapon icons are reused in the coin shop.
 */
using UnityEngine;
using static Parts;

/// <summary>Scene 0, the main menu: "L200-FBX_menu" with menuSceneControl, its prefabs and its animated background.</summary>
public static class MenuScene
{
	public static void Build()
	{
		// pieniF fills both small-font slots of the timer window, and optSkin is shared by the
		// controller and that window.
		Font pieniF = new Font { name = "pieniF" };
		GUISkin optSkin = new GUISkin { name = "optSkin" };

		GameObject menu = new GameObject("L200-FBX_menu");
		menuSceneControl c = menu.AddComponent<menuSceneControl>();
		c.pieniF = pieniF;
		c.isoF = new Font { name = "isoF" };
		c.skin = new GUISkin { name = "menuSkin" };
		c.optSkin = optSkin;
		c.style = new GUIStyle();
		c.style2 = new GUIStyle();
		c.styleButton = new GUIStyle();
		c.stylePrice = new GUIStyle();
		c.styleLabel = new GUIStyle();
		c.iconStoreUnlimited = Tex("iconStoreUnlimited");
		c.iconStoreAmmo = Tex("iconStoreAmmo");
		c.runing = true;

		// Layout in 480x320 units: a 50-high title across the top, then two 210-wide columns at x
		// 20 and 250. The store buttons split the right column into 100-wide halves at x 250 and
		// 360, and exit spans 300..460 by 260..310.
		c.rectOtsi = new Rect(0, 0, 480, 50);
		c.rectDemo = new Rect(20, 60, 210, 50);
		c.rectE1 = new Rect(250, 60, 210, 50);
		c.rectE2 = new Rect(20, 120, 210, 50);
		c.rectE3 = new Rect(250, 120, 210, 50);
		c.rectOpt = new Rect(20, 180, 210, 50);
		c.rectStoreUnlimited = new Rect(250, 180, 100, 50);
		c.rectStoreAmmo = new Rect(360, 180, 100, 50);
		c.rectExit = new Rect(300, 260, 160, 50);
		// The option panels match the GameScenes windows, except that FPS and shadow are 50 high
		// and the labels start 5 lower, at y 195.
		c.rectDiff = new Rect(10, 10, 100, 120);
		c.rectGraph = new Rect(120, 10, 100, 120);
		c.rectShader = new Rect(230, 10, 100, 120);
		c.rectTree = new Rect(10, 140, 100, 120);
		c.rectFPS = new Rect(120, 140, 100, 50);
		c.rectShadow = new Rect(230, 140, 100, 50);
		c.rectFX = new Rect(355, 60, 20, 150);
		c.rectMusic = new Rect(415, 60, 20, 150);
		c.rectObstacles = new Rect(355, 220, 100, 20);
		c.rectLabel1 = new Rect(120, 195, 230, 12);
		c.rectLabel2 = new Rect(120, 207, 230, 12);
		c.rectLabel3 = new Rect(120, 219, 230, 12);
		c.rectLabel4 = new Rect(120, 231, 230, 12);
		c.rectLabel5 = new Rect(120, 243, 230, 12);

		GameObject yhteis = new GameObject("Yhteisalue");
		yhteis.AddComponent<Yhteisalue>();
		c.yhteis = Prefab(yhteis);

		GameObject store = new GameObject("Store");
		store.AddComponent<Myymala>();
		c.store = Prefab(store);

		c.klickAani = Prefab(Sound("klickAani"));
		c.asetaMateriaalit = Prefab(new GameObject("asetaMateriaalit"));
		c.taustamusa = Prefab(Sound("Taustamusaa")).audio;

		// Icon with no size gives these icons a zero-size pixelInset.
		c.naytto_shotgun = Icon("naytto_shotgun");
		c.naytto_tommygun = Icon("naytto_tommygun");
		c.naytto_machine = Icon("naytto_machine");
		c.naytto_mortar = Icon("naytto_mortar");

		GameObject ajastin = new GameObject("ajastinIkkuna");
		windowControl w = ajastin.AddComponent<windowControl>();
		w.optSkin = optSkin;
		w.style = new GUIStyle();
		w.styleLabel = new GUIStyle();
		w.pieninF = pieniF;
		w.pieniF = pieniF;
		w.isoF = c.isoF;
		w.klickAani = c.klickAani;
		w.asetaMateriaalit = c.asetaMateriaalit;
		w.naytto_pistol = Icon("naytto_pistol");
		c.ajastinIkkuna = Prefab(ajastin);

		// The coin icon here is a fresh zero-size prefab, not one of the controller's fields.
		c.ostosIkkuna = CoinShop(c.naytto_tommygun, c.naytto_machine, c.naytto_shotgun, c.naytto_mortar, Icon("naytto_coins"), c.klickAani);

		// The gun is a child at the menu object's origin. Its AudioSource plays the aseAani clip
		// that is also stored on the controller.
		GameObject gun = Child(menu, "gun");
		gun.tag = "AseAuto";
		c.gun = gun.AddComponent<ParticleEmitter>();
		c.aseAani = new AudioClip { name = "aseAani" };
		c.aaniLahde = gun.AddComponent<AudioSource>();
		c.aaniLahde.clip = c.aseAani;

		// Each obstacle gets its own explosion prefab, named after it plus "_rajahdys".
		c.l1 = Prefab(Obstacle("laatikko1"));
		c.l2 = Prefab(Obstacle("laatikko2"));
		c.l3 = Prefab(Obstacle("laatikko3"));
		c.t1 = Prefab(Obstacle("tynnyri"));
		// romu is a Rigidbody with a Tormays that has no pieces and a child AudioSource.
		GameObject romu = new GameObject("romu");
		romu.AddComponent<Rigidbody>();
		romu.AddComponent<Tormays>().osat = new GameObject[0];
		Child(romu, "romuAani").AddComponent<AudioSource>();
		c.romut = new GameObject[] { Prefab(romu) };

		Sound("aani");
		// c.m is the transform of a new, empty object named tausta.
		c.m = new GameObject("tausta").transform;

		GameObject target = new GameObject("cameraTarget");
		GameObject cam = Child(target, "Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		c.cameraTarget = target;
		// Four camera points lie on a radius-20 circle around the origin at 90° steps, alternating
		// heights 5 and 8. The camera is a child at cameraTarget's origin.
		c.camPisteet = new Vector3[] { new Vector3(0, 5, -20), new Vector3(20, 8, 0), new Vector3(0, 5, 20), new Vector3(-20, 8, 0) };

		Light(new GameObject("Aurinko"));
		Light(new GameObject("Kuu"));
	}

	static GameObject Obstacle(string name)
	{
		GameObject go = Sound(name);
		go.AddComponent<BoxCollider>();
		go.AddComponent<Rigidbody>();
		Tormays t = go.AddComponent<Tormays>();
		t.osat = new GameObject[0];
		t.rajahdys = Prefab(Sound(name + "_rajahdys"));
		return go;
	}

	static void Light(GameObject go)
	{
		// Adds a Light and a LensFlare to go; nothing is returned.
		go.AddComponent<Light>();
		go.AddComponent<LensFlare>();
	}
}
