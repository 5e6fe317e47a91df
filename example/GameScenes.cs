/*
 * Builds one playable road scene in code. Episode maps 1..3 to a road name, the next episode's
 * name and whether the mothership ending is added, and Training builds the same scene on the test
 * road with no next episode. Build first makes shared effect prefabs, then the player's car with
 * colliders, weapons, sounds, body variants and HUD. It then adds window and shop prefabs, the
 * camera, shadow, resource pool and lights, and finally the road with one of each obstacle, pickup
 * and trigger. Objects made early, such as the explosion, hit effect and click sound, are passed
 * into later components, so they must exist before those steps run. Helpers at the bottom each
 * create, configure and return one object.
 */
using UnityEngine;
using static Parts;

/// <summary>Scenes 1-3 (the episodes) and "testiauto9TestDrive" (training): the road with highwayDrive2 and one
/// of each thing on it, the player's car "L200-FBX_oma" with its HUD and window prefabs, the camera and the
/// car's shadow.</summary>
public static class GameScenes
{
	/// <summary>
	/// Indexed by episode number minus one.
	/// </summary>
	static readonly string[] tiet = { "tie_highway", "tie_kaupunki", "tie_motherShip" };

	public static void Episode(int index)
	{
		// Episode 2 builds "tie_kaupunki" with next episode "Episode3" and no mothership. Episode
		// 3 builds "tie_motherShip" with next episode "Episode4" and the mothership. An index
		// outside 1..3 throws IndexOutOfRangeException from tiet.
		Build(tiet[index - 1], "Episode" + (index + 1), index == 3);
	}

	public static void Training()
	{
		// The empty next-episode name reaches the episodeEnd trigger's loadEpisodeEnd.
		Build("tieTestDrive", "", false);
	}

	static void Build(string tieNimi, string seuraavaJakso, bool emoalus)
	{
		// One explosion prefab (radius 10, power 5000, up 1, vaurio 20) is shared by the grenade,
		// barrel, core and enemy below. Because it is built on Sound, it also carries an
		// AudioSource.
		GameObject rajahdys = Sound("rajahdys");
		Rajahdys rj = rajahdys.AddComponent<Rajahdys>();
		rj.radius = 10;
		rj.power = 5000;
		rj.up = 1;
		rj.rajayta = true;
		rj.vaurio = 20;
		Prefab(rajahdys);
		// osuma serves both as the hit effect of obstacles and the core and as the resource pool's
		// osumaEffect. tuli goes only to the barrel.
		GameObject osuma = Prefab(Effect("osuma"));
		GameObject tuli = Prefab(Effect("tuli"));

		// The car first: its Start makes the shared "Yhteisalue(Clone)" that the road's objects look up in theirs.
		GameObject auto = new GameObject("L200-FBX_oma");
		liikutaAutosIxberel a = auto.AddComponent<liikutaAutosIxberel>();
		auto.AddComponent<Rigidbody>().mass = 1500;
		auto.AddComponent<AudioSource>().clip = Clip("moottoriKay");
		CarControl cc = auto.AddComponent<CarControl>();
		auto.AddComponent<CarSettings>();
		carDamageOma cd = auto.AddComponent<carDamageOma>();
		carCollision ccol = auto.AddComponent<carCollision>();
		// carCollision reports to this car's carDamageOma and gets its own hit effect, separate
		// from the road's osuma.
		ccol.skript = cd;
		ccol.osuma = Prefab(Effect("osumaAuto"));
		auto.AddComponent<carBodyCollision>();
		a.Car = cc;

		// CoM and AutoTarget are empty children 0.5 and 1 above the car's origin. No field here
		// holds them.
		Child(auto, "CoM", 0, 0.5f, 0);
		Child(auto, "AutoTarget", 0, 1, 0);
		a.wheelFL = Wheel(auto, "WheelFL", -0.85f, 1.4f);
		a.wheelFR = Wheel(auto, "WheelFR", 0.85f, 1.4f);
		a.wheelRL = Wheel(auto, "WheelRL", -0.85f, -1.4f);
		a.wheelRR = Wheel(auto, "WheelRR", 0.85f, -1.4f);
		// The coll fields point at the very same four WheelColliders as the wheel fields; no
		// second set is made.
		a.collFL = a.wheelFL;
		a.collFR = a.wheelFR;
		a.collRL = a.wheelRL;
		a.collRR = a.wheelRR;
		// Only the base and top boxes are solid. The triggers are thin side strips at x ±1.1, two
		// front plates 2.3 ahead, a roof plate at y 2.15, and two small boxes at body and cab
		// height.
		a.collBase = Box(auto, "Collider Base", 0, 0.8f, 0, 2, 1, 4.4f, false);
		a.collTop = Box(auto, "Collider Top", 0, 1.7f, -0.3f, 1.8f, 0.8f, 2.4f, false);
		Box(auto, "Collider_trigger_oikea", 1.1f, 0.8f, 0, 0.2f, 0.8f, 3.6f, true);
		Box(auto, "Collider_trigger_vasen", -1.1f, 0.8f, 0, 0.2f, 0.8f, 3.6f, true);
		Box(auto, "Collider_trigger_etuoikea", 0.6f, 0.8f, 2.3f, 0.8f, 0.8f, 0.2f, true);
		Box(auto, "Collider_trigger_etuvasen", -0.6f, 0.8f, 2.3f, 0.8f, 0.8f, 0.2f, true);
		Box(auto, "Collider_trigger_katto", 0, 2.15f, -0.3f, 1.6f, 0.1f, 2.2f, true);
		Box(auto, "Collider_trigger", 0, 0.8f, 0, 1, 0.5f, 1, true);
		Box(auto, "Collider_trigger2", 0, 1.7f, -0.3f, 1, 0.3f, 1, true);

		// Both guns share one point 2.9 up and 1.6 forward and the tag "AseAuto". They differ only
		// in particle start speed, 40 versus 30.
		GameObject gun = Child(auto, "Gun_auto_uusi", 0, 2.9f, 1.6f);
		gun.tag = "AseAuto";
		a.gun2 = gun.AddComponent<ParticleSystem>();
		a.gun2.startSpeed = 40;
		GameObject shotgun = Child(auto, "Gun_auto_shotgun", 0, 2.9f, 1.6f);
		shotgun.tag = "AseAuto";
		a.gun_shotgun = shotgun.AddComponent<ParticleSystem>();
		a.gun_shotgun.startSpeed = 30;
		// Five weapon prefabs, each the small mesh from Model.
		a.weapon1 = Prefab(Model("Pistol"));
		a.weapon2 = Prefab(Model("Tommygun"));
		a.weapon3 = Prefab(Model("Machinegun"));
		a.weapon4 = Prefab(Model("Shotgun"));
		a.weapon5 = Prefab(Model("Mortar"));

		// ammus is a 0.2-radius, 20 kg ball whose Tormays_grenade gets the shared explosion. Its
		// prefab is stored on the car as a.ammus.
		GameObject ammus = new GameObject("ammus");
		ammus.AddComponent<SphereCollider>().radius = 0.2f;
		ammus.AddComponent<Rigidbody>().mass = 20;
		ammus.AddComponent<Tormays_grenade>().rajahdys = rajahdys;
		a.ammus = Prefab(ammus);

		// Each Source is a child at the car's origin whose clip has the same name as the object.
		a.aaniLahde = Source(auto, "aaniLahde");
		a.aanilahde_shotgun = Source(auto, "aanilahde_shotgun");
		a.aanilahde_pistooli = Source(auto, "aanilahde_pistooli");
		a.aanilahde_tommy = Source(auto, "aanilahde_tommy");
		a.aanilahde_mortar = Source(auto, "aanilahde_mortar");
		a.aanilahde_lataus = Source(auto, "aanilahde_lataus");
		a.aaniLahdePieni = Source(auto, "aaniLahdePieni");
		a.aaniLahdeKeski = Source(auto, "aaniLahdeKeski");
		a.aaniLahdeSuuri = Source(auto, "aaniLahdeSuuri");
		a.aanilahdeBell = Source(auto, "aanilahdeBell");
		a.aaniLahde_torvi = Source(auto, "aaniLahde_torvi");
		a.skidAudio = Source(auto, "skidAudio");
		a.vesiSound = Source(auto, "vesiSound");
		// These three are clips only. This moottoriKay is a new clip of that name, separate from
		// the one on the car's own AudioSource.
		a.moottoriKay = Clip("moottoriKay");
		a.moottoriKaasua = Clip("moottoriKaasua");
		a.aseAani = Clip("aseAani");
		// .audio returns the AudioSource that Sound added, so the car stores the music prefab's
		// source rather than its GameObject. The two tutorial sounds are kept as whole objects.
		a.taustamusa = Prefab(Sound("Taustamusaa")).audio;
		a.tutorialSound1 = Prefab(Sound("tutorialSound1"));
		a.tutorialSound2 = Prefab(Sound("tutorialSound2"));

		// The water spray emitters sit low at x ±0.8. The smoke, fire and damage effects all share
		// the child position (0, 1.5, 1.8) that Effect(parent, name) uses.
		a.vesiRoiske1 = Child(auto, "vesiRoiske1", 0.8f, 0.3f, 0).AddComponent<ParticleSystem>();
		a.vesiRoiske2 = Child(auto, "vesiRoiske2", -0.8f, 0.3f, 0).AddComponent<ParticleSystem>();
		a.savuValkoinen = Effect(auto, "savuValkoinen");
		a.savuMusta = Effect(auto, "savuMusta");
		a.savuMustempi = Effect(auto, "savuMustempi");
		a.savuTuli = Effect(auto, "savuTuli");
		a.savuTuli_loppu = Effect(auto, "savuTuli_loppu");
		a.damageCar = Effect(auto, "damageCar");
		// Here a.rajahdys is a plain sound prefab, not the shared Rajahdys explosion made at the
		// top.
		a.rajahdys = Prefab(Sound("autoRajahdys"));
		a.tormays_rajahdys = Prefab(Sound("tormays_rajahdys"));

		// Every body variant is the same small mesh at 0.8 up, told apart only by name, and all of
		// them are children of the car together.
		a.runko = Body(auto, "runko");
		a.runkoEtuHajonnut = Body(auto, "runkoEtuHajonnut");
		a.runkoEtuHajonnut2 = Body(auto, "runkoEtuHajonnut2");
		a.runkoEtuHajonnut3 = Body(auto, "runkoEtuHajonnut3");
		a.runkoEtuHajonnut4 = Body(auto, "runkoEtuHajonnut4");
		a.runkoHajonnut = Body(auto, "runkoHajonnut");
		a.runkoHajonnutOvi1 = Body(auto, "runkoHajonnutOvi1");
		a.runkoHajonnutOvi2 = Body(auto, "runkoHajonnutOvi2");
		a.runkoHajonnutOvi3 = Body(auto, "runkoHajonnutOvi3");
		a.runkoHajonnutOvi4 = Body(auto, "runkoHajonnutOvi4");
		a.runkoHajonnutTaka1 = Body(auto, "runkoHajonnutTaka1");
		a.runkoHajonnutTaka2 = Body(auto, "runkoHajonnutTaka2");
		a.runkoHajonnutEtupelti = Body(auto, "runkoHajonnutEtupelti");
		// The front light sits at body height 2.3 ahead, and the top light 2.2 up over the centre.
		a.valo_etu = Child(auto, "valo_etu", 0, 0.8f, 2.3f);
		a.valo_etu.AddComponent<Light>();
		a.valo_yla = Child(auto, "valo_yla", 0, 2.2f, 0);
		a.valo_yla.AddComponent<Light>();

		// HUD, sized for an 800x480 screen: the car's Start places them and scales them to the screen.
		a.naytto_kaasu = Icon("naytto_kaasu", 100, 100);
		a.naytto_jarru = Icon("naytto_jarru", 100, 100);
		a.naytto_kasijarru = Icon("naytto_kasijarru", 100, 100);
		a.naytto_shoot = Icon("naytto_shoot", 100, 100);
		// Pixel sizes in the 800x480 layout: pedals and shoot 100x100, weapon and car panels
		// 100x50, small icons 50x50, the damage bar 100x25, and the four message banners 256x64.
		a.naytto_gun = Icon("naytto_gun", 100, 50);
		a.naytto_pistol = Icon("naytto_pistol", 100, 50);
		a.naytto_shotgun = Icon("naytto_shotgun", 100, 50);
		a.naytto_tommygun = Icon("naytto_tommygun", 100, 50);
		a.naytto_machine = Icon("naytto_machine", 100, 50);
		a.naytto_mortar = Icon("naytto_mortar", 100, 50);
		a.naytto_reload = Icon("naytto_reload", 50, 50);
		a.naytto_exit = Icon("naytto_exit", 50, 50);
		a.naytto_menu = Icon("naytto_menu", 50, 50);
		a.naytto_car = Icon("naytto_car", 100, 50);
		a.naytto_carDamage = Icon("naytto_carDamage", 100, 25);
		a.naytto_coins = Icon("naytto_coins", 50, 50);
		a.naytto_gameSaved = Icon("naytto_gameSaved", 256, 64);
		a.naytto_newTommy = Icon("naytto_newTommy", 256, 64);
		a.naytto_newMachine = Icon("naytto_newMachine", 256, 64);
		a.naytto_newShot = Icon("naytto_newShot", 256, 64);
		// Text prefabs, all at font size 16 with no text set.
		a.naytto_nopeus = Text("naytto_nopeus");
		a.naytto_kiihtyvyysanturi = Text("naytto_kiihtyvyysanturi");
		a.naytto_kierrokset = Text("naytto_kierrokset");
		a.naytto_maassa = Text("naytto_maassa");
		a.naytto_pisteet = Text("naytto_pisteet");
		a.naytto_matka = Text("naytto_matka");
		a.naytto_ammukset = Text("naytto_ammukset");
		a.naytto_ilmoitus = Text("naytto_ilmoitus");

		// The three windows share one click sound and one asetaMateriaalit object. The coin shop
		// gets the same click sound.
		GameObject klick = Prefab(Sound("klickAani"));
		GameObject materiaalit = Prefab(new GameObject("asetaMateriaalit"));
		// The windows' toiminto values are "pause", "menu" and "train1_loppu"; the last one has
		// empty text.
		a.kysymysIkkuna_pause = Window("kysymysIkkuna_pause", "pause", "Paused", klick, materiaalit);
		a.kysymysIkkuna_valikkoon = Window("kysymysIkkuna_valikkoon", "menu", "Go to menu?", klick, materiaalit);
		a.ajastinIkkuna = Window("ajastinIkkuna", "train1_loppu", "", klick, materiaalit);

		// The shop gets the HUD's own weapon and coin icons, so both refer to the same prefabs.
		a.ostosIkkuna = CoinShop(a.naytto_tommygun, a.naytto_machine, a.naytto_shotgun, a.naytto_mortar, a.naytto_coins, klick);

		// The car gets a fresh Yhteisalue prefab of its own.
		GameObject yhteis = new GameObject("Yhteisalue");
		yhteis.AddComponent<Yhteisalue>();
		a.yleis = Prefab(yhteis);

		// The main camera starts 5 up and 10 behind the origin and follows the car through
		// SmoothFollow. Its BoxCollider is handed to the car as collCam.
		GameObject kamera = new GameObject("Main Camera");
		kamera.tag = "MainCamera";
		kamera.transform.position = new Vector3(0, 5, -10);
		kamera.AddComponent<Camera>();
		kamera.AddComponent<AudioListener>();
		a.collCam = kamera.AddComponent<BoxCollider>();
		kamera.AddComponent<SmoothFollow>().target = auto.transform;

		GameObject varjo = new GameObject("autonVarjo");
		autonVarjo av = varjo.AddComponent<autonVarjo>();
		// The shadow targets the car's transform with offset (0, 0.05, 0).
		av.target = auto.transform;
		av.offset = new Vector3(0, 0.05f, 0);
		a.varjo = varjo;

		// The pool gets the shared hit effect and a sound list with a single entry.
		GameObject pool = new GameObject("recourcePool");
		RecourcePool rp = pool.AddComponent<RecourcePool>();
		rp.osumaEffect = osuma;
		rp.aanet = new GameObject[] { Prefab(Sound("suolaAani")) };

		// Aurinko and Kuu each get a Light through Lamp and a LensFlare.
		Lamp(new GameObject("Aurinko")).AddComponent<LensFlare>();
		Lamp(new GameObject("Kuu")).AddComponent<LensFlare>();

		// The road along +z with its ground, and on it one of each thing the scripts handle.
		GameObject tie = new GameObject(tieNimi);
		tie.AddComponent<highwayDrive2>();
		// The ground box is centred at z 150 and is 400 long, so it spans z -50 to 350 and x -10
		// to 10, with its top at y 0. Everything below is placed between z -20 and 160.
		BoxCollider maa = tie.AddComponent<BoxCollider>();
		maa.center = new Vector3(0, -0.5f, 150);
		maa.size = new Vector3(20, 1, 400);
		a.highway = tie;

		// blokit is a child of the road, and the road's own tieModels is pointed at its blockit.
		// The two block prefabs are Model meshes.
		GameObject blokit = Child(tie, "tieBlocks", 0, 0, 0);
		blockit bl = blokit.AddComponent<blockit>();
		bl.blocks = new GameObject[] { Prefab(Model("block_suora")), Prefab(Model("block_mutka")) };
		tieModels tm = tie.AddComponent<tieModels>();
		tm.tieBlocks = bl;

		// These are ObstacleDrive triggers, each typed by its tyyppi string. Only vesiIn sets
		// pinta, to 0.5.
		Road(tie, "bensaAsema", "default", 6, 60);
		Road(tie, "kauppa", "ostosIkkuna", -6, 20);
		Road(tie, "vesiIn", "vesiIn", 0, 80).pinta = 0.5f;
		Road(tie, "vesiOut", "vesiOut", 0, 100);

		// Obstacle gives the barrel a solid box, which is then switched to a trigger. The barrel
		// also gets the fire effect and sits at (6, 40), the centre of the crate ring.
		GameObject tynnyri = Obstacle(tie, "tynnyri", 6, 40, rajahdys, osuma);
		tynnyri.collider.isTrigger = true;
		tynnyri.GetComponent<Tormays>().tuli = tuli;
		// One piece prefab with a Rigidbody and an AudioSource, listed twice in every crate's
		// osat.
		GameObject pala = Model("crate_pala");
		pala.AddComponent<Rigidbody>();
		pala.AddComponent<AudioSource>();
		Prefab(pala);
		for (int i = 0; i < 7; i++)
		{
			// Seven crates lie on a circle of radius 2 around (6, 40), with k stepping by 2π/7.
			// For example, i = 0 gives (8, 40), and i = 1 gives about (7.25, 41.56).
			float k = i * Mathf.PI * 2 / 7;
			// Crates get no explosion, a 20 kg Rigidbody, and osat replacing the empty array from
			// Obstacle.
			GameObject crate = Obstacle(tie, "crate", 6 + 2 * Mathf.Cos(k), 40 + 2 * Mathf.Sin(k), null, osuma);
			crate.AddComponent<Rigidbody>().mass = 20;
			crate.GetComponent<Tormays>().osat = new GameObject[] { pala, pala };
		}

		// The core box at (-6, 1, 50) carries an AudioSource from Sound, a light, the shared
		// explosion and the hit effect. Its single piece prefab holds a runko child with a
		// Rigidbody, and coret is left empty.
		GameObject ydin = Sound("laatikko1");
		ydin.transform.parent = tie.transform;
		ydin.transform.position = new Vector3(-6, 1, 50);
		ydin.AddComponent<BoxCollider>();
		ydin.AddComponent<Light>();
		tormaysCore core = ydin.AddComponent<tormaysCore>();
		core.rajahdys = rajahdys;
		core.osuma = osuma;
		GameObject ydinPala = Model("laatikko1_pala");
		Child(ydinPala, "runko", 0, 0, 0).AddComponent<Rigidbody>();
		core.osat = new GameObject[] { Prefab(ydinPala) };
		core.coret = new GameObject[0];
		core.vilkkumaan = 1;
		// Gate, power line, animation and core light are children of the road. The gate is far
		// ahead at z 120, and the rest sit by the core at x -6, z 50.
		core.portti = Child(tie, "portti", 0, 2, 120);
		core.powerLine = Child(tie, "powerLine", -6, 4, 50);
		core.anim = Child(tie, "coreAnim", -6, 2, 50);
		core.lightCore = Child(tie, "lightCore", -6, 2, 50);
		core.lightCore.AddComponent<Light>();
		// vilkku is tagged "Vilkkuvalo", and its vilkuta's skripti refers back to the core.
		GameObject vilkku = Sound("vilkkuvalo");
		vilkku.transform.parent = tie.transform;
		vilkku.transform.position = new Vector3(-8, 3, 50);
		vilkku.tag = "Vilkkuvalo";
		vilkku.AddComponent<Light>();
		vilkku.AddComponent<vilkuta>().skripti = core;

		// Obstacle puts the enemy at y 0.5. It is then lifted to y 1 with its 1.6 x 0.9 x 2.4 box
		// centred 0.5 lower, so the box spans y 0.05 to 0.95.
		GameObject vihu = Obstacle(tie, "enemy", 0, 30, rajahdys, osuma);
		vihu.transform.position = new Vector3(0, 1, 30);
		BoxCollider vb = (BoxCollider)vihu.collider;
		vb.center = new Vector3(0, -0.5f, 0);
		vb.size = new Vector3(1.6f, 0.9f, 2.4f);
		// The enemy is 200 kg with a ConstantForce and enemyMoveMenu. Its gun child sits 1.3 ahead
		// with particle start speed 8.
		vihu.AddComponent<Rigidbody>().mass = 200;
		vihu.AddComponent<ConstantForce>();
		enemyMoveMenu e = vihu.AddComponent<enemyMoveMenu>();
		GameObject vihuAse = Child(vihu, "enemy_gunu1", 0, 0, 1.3f);
		e.gun1 = vihuAse.AddComponent<ParticleSystem>();
		e.gun1.startSpeed = 8;
		e.liekki1 = Child(vihu, "liekki1", 0, 0, 1.4f).AddComponent<ParticleSystem>();
		e.valo = Prefab(Lamp(new GameObject("enemyFlash")));
		// vihu.audio is the AudioSource that Sound gave the enemy. The laser sound gets a child
		// source of its own.
		e.aaniLahde = vihu.audio;
		e.laserAani = Source(vihu, "laserAani");
		e.sade = Child(vihu, "Sade", 0, -0.5f, 1.3f).AddComponent<ParticleSystem>();
		GameObject kipinat = Child(vihu, "kipinat", 0, -0.5f, 1.3f);
		e.kipinat = kipinat.AddComponent<ParticleSystem>();
		kipinat.AddComponent<Light>();
		// The centre-of-mass marker sits 0.6 below the enemy's origin.
		e.centerOfMass = Child(vihu, "enemyCoM", 0, -0.6f, 0);
		e.sarja_lkm = 2;
		e.emitLkm = 1;

		// Four weapon pickups form a 2x2 grid at x ±3, z 70 and 75, and block_pois follows at z
		// 90. All are passed paalle false.
		Pickup(tie, "pickup_Shotgun", "Shotgun", 3, 70, false);
		Pickup(tie, "pickup_Machinegun", "Machinegun", -3, 70, false);
		Pickup(tie, "pickup_Submachinegun", "Submachinegun", 3, 75, false);
		Pickup(tie, "pickup_Mortar", "Mortar", -3, 75, false);
		Pickup(tie, "block_pois", "block", 0, 90, false);
		// Plain trigger boxes: the salt emitter left of the road at z 10, Tuhoaja behind the start
		// at z -20, and episodeEnd at z 140 carrying the next episode's name.
		Trigger(tie, "saltEmitter2", -10, 10).AddComponent<ParticleSystem>();
		Trigger(tie, "Tuhoaja", 0, -20).AddComponent<Tuhoaja>();
		Trigger(tie, "episodeEnd", 0, 140).AddComponent<loadEpisodeEnd>().episodeName = seuraavaJakso;
		// Only episode 3 adds the theEnd trigger at z 130 and a mothership 40 up at z 160. The
		// mothership is given to the core, and loppuPortti is set.
		if (emoalus)
		{
			Road(tie, "theEnd", "theEnd", 0, 130);
			GameObject emo = Sound("mothership7ep1_fly");
			emo.transform.position = new Vector3(0, 40, 160);
			core.alus = emo;
			core.loppuPortti = true;
		}
	}

	/// <summary>
	/// Returns a new clip that carries only a name.
	/// </summary>
	static AudioClip Clip(string name) => new AudioClip { name = name };

	static AudioSource Source(GameObject parent, string name)
	{
		AudioSource s = Child(parent, name, 0, 0, 0).AddComponent<AudioSource>();
		s.clip = Clip(name);
		return s;
	}

	static GameObject Effect(string name)
	{
		// Effect(name) stands alone and carries an AudioSource from Sound. Effect(parent, name) is
		// a child at (0, 1.5, 1.8) with only a particle system.
		GameObject go = Sound(name);
		go.AddComponent<ParticleSystem>();
		return go;
	}

	static GameObject Effect(GameObject parent, string name)
	{
		GameObject go = Child(parent, name, 0, 1.5f, 1.8f);
		go.AddComponent<ParticleSystem>();
		return go;
	}

	static GameObject Lamp(GameObject go)
	{
		go.AddComponent<Light>();
		return go;
	}

	/// <summary>A model with a small mesh of a few vertices.</summary>
	static GameObject Model(string name)
	{
		// Five vertices: a 2 x 4 rectangle at y 0 and a point 1 above its centre. No triangles are
		// set.
		GameObject go = new GameObject(name);
		Mesh mesh = new Mesh { name = name };
		mesh.vertices = new Vector3[] { new Vector3(-1, 0, -2), new Vector3(1, 0, -2), new Vector3(1, 0, 2), new Vector3(-1, 0, 2), new Vector3(0, 1, 0) };
		go.AddComponent<MeshFilter>().sharedMesh = mesh;
		go.AddComponent<MeshRenderer>();
		return go;
	}

	static GameObject Body(GameObject auto, string name)
	{
		// A body variant is a Model parented to the car at 0.8 up.
		GameObject go = Model(name);
		go.transform.parent = auto.transform;
		go.transform.localPosition = new Vector3(0, 0.8f, 0);
		return go;
	}

	static WheelCollider Wheel(GameObject auto, string name, float x, float z)
	{
		// Each wheel sits at y 0.4 with radius 0.4, so its bottom reaches the car's local y 0.
		WheelCollider w = Child(auto, name, x, 0.4f, z).AddComponent<WheelCollider>();
		w.radius = 0.4f;
		return w;
	}

	static Collider Box(GameObject parent, string name, float x, float y, float z, float w, float h, float d, bool trigger)
	{
		// w, h and d are the box size, with the box centred on the child at (x, y, z).
		BoxCollider b = Child(parent, name, x, y, z).AddComponent<BoxCollider>();
		b.size = new Vector3(w, h, d);
		b.isTrigger = trigger;
		return b;
	}

	static GUIText Text(string name)
	{
		// Goes to Host.MakePrefab directly, as Prefab does, and returns the GUIText instead of the
		// object.
		GameObject go = new GameObject(name);
		GUIText t = go.AddComponent<GUIText>();
		t.fontSize = 16;
		Host.MakePrefab(go);
		return t;
	}

	/// <summary>A window prefab with windowControl; its options rects in 480x320 units.</summary>
	static GameObject Window(string name, string toiminto, string teksti, GameObject klick, GameObject materiaalit)
	{
		// Layout in 480x320 units: two rows of three panels at y 10 and 140, the FX and music
		// sliders at x 355 and 415, exit spanning 355..465 by 250..300, and five 12-high labels
		// stacked from y 190 to 250.
		GameObject go = new GameObject(name);
		windowControl w = go.AddComponent<windowControl>();
		w.toiminto = toiminto;
		w.teksti = teksti;
		w.optSkin = new GUISkin { name = "optSkin" };
		w.style = new GUIStyle();
		w.styleLabel = new GUIStyle();
		w.pieninF = new Font { name = "pieninF" };
		w.pieniF = new Font { name = "pieniF" };
		w.isoF = new Font { name = "isoF" };
		w.klickAani = klick;
		w.asetaMateriaalit = materiaalit;
		w.rectDiff = new Rect(10, 10, 100, 120);
		w.rectGraph = new Rect(120, 10, 100, 120);
		w.rectShader = new Rect(230, 10, 100, 120);
		w.rectTree = new Rect(10, 140, 100, 120);
		w.rectFPS = new Rect(120, 140, 100, 40);
		w.rectShadow = new Rect(230, 140, 100, 40);
		w.rectFX = new Rect(355, 60, 20, 150);
		w.rectMusic = new Rect(415, 60, 20, 150);
		w.rectExit = new Rect(355, 250, 110, 50);
		w.rectLabel1 = new Rect(120, 190, 230, 12);
		w.rectLabel2 = new Rect(120, 202, 230, 12);
		w.rectLabel3 = new Rect(120, 214, 230, 12);
		w.rectLabel4 = new Rect(120, 226, 230, 12);
		w.rectLabel5 = new Rect(120, 238, 230, 12);
		return Prefab(go);
	}

	static GameObject Trigger(GameObject tie, string name, float x, float z)
	{
		// A road child at y 1 whose 3x2x3 trigger box reaches from the ground top at y 0 up to 2.
		GameObject go = Child(tie, name, x, 1, z);
		BoxCollider b = go.AddComponent<BoxCollider>();
		b.size = new Vector3(3, 2, 3);
		b.isTrigger = true;
		return go;
	}

	static ObstacleDrive Road(GameObject tie, string name, string tyyppi, float x, float z)
	{
		// Returns the ObstacleDrive rather than the object, so a caller can set pinta in the same
		// expression.
		ObstacleDrive d = Trigger(tie, name, x, z).AddComponent<ObstacleDrive>();
		d.tyyppi = tyyppi;
		return d;
	}

	static GameObject Obstacle(GameObject tie, string name, float x, float z, GameObject rajahdys, GameObject osuma)
	{
		GameObject go = Sound(name);
		go.transform.parent = tie.transform;
		// position is set after parenting. The road stays at the world origin, so world and local
		// agree. The default unit box at y 0.5 rests on the ground top.
		go.transform.position = new Vector3(x, 0.5f, z);
		go.AddComponent<BoxCollider>();
		Tormays t = go.AddComponent<Tormays>();
		t.rajahdys = rajahdys;
		t.osuma = osuma;
		// osat starts as an empty array; crates replace it.
		t.osat = new GameObject[0];
		return go;
	}

	static void Pickup(GameObject tie, string name, string toiminto, float x, float z, bool paalle)
	{
		// A pickup is a plain Trigger box with a trigger_olio carrying its toiminto and paalle.
		trigger_olio t = Trigger(tie, name, x, z).AddComponent<trigger_olio>();
		t.toiminto = toiminto;
		t.paalle = paalle;
	}
}
