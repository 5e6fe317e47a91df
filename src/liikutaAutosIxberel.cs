/*
 * Drives the player car each frame and runs the HUD, weapons, damage stages, water effects, the
 * Demo timer and the tutorial around it. Start finds or creates the shared Yhteisalue object and
 * instantiates the GUI elements, laying them out in screen pixels. It then works out the episode
 * from which road object exists, loads weapon ownership and ammo from PlayerPrefs and equips a
 * weapon. Update reads keyboard, tilt and touch input through getInput or getInputTut and writes
 * steer, motor, brake, handbrake and gear values into the CarControl in Car. It also fires the
 * equipped weapon, sets engine pitch, refreshes HUD text and maps the damage value to smoke and
 * break-up stages. Other objects call public methods such as damageUpdate, pisteetUpdate, VesiIn,
 * asetaIkkunaAuki and ajastinStart, which change fields that Update reads on its next frame.
 */
using System;

[Serializable]
public class liikutaAutosIxberel : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Receives the inputs computed in getInput; pysaytaAuto also moves its rigidbody and transform
    /// directly.
    /// </summary>
    public CarControl Car;
    public UnityEngine.GameObject nayttoPrefab;
    /// <summary>
    /// Start replaces most of these display fields with instantiated copies, so afterwards they
    /// refer to scene objects. naytto_pistol, naytto_tommygun, naytto_machine, naytto_shotgun and
    /// naytto_mortar stay as templates that asetaAse copies into naytto_gun.
    /// </summary>
    public UnityEngine.GUIText naytto_nopeus;
    public UnityEngine.GUIText naytto_kiihtyvyysanturi;
    public UnityEngine.GUIText naytto_kierrokset;
    public UnityEngine.GUIText naytto_maassa;
    public UnityEngine.GUIText naytto_pisteet;
    public UnityEngine.GUIText naytto_matka;
    public UnityEngine.GUIText naytto_ammukset;
    public UnityEngine.GUIText naytto_ilmoitus;
    public UnityEngine.GUITexture naytto_reload;
    public UnityEngine.GUITexture naytto_exit;
    public UnityEngine.GUITexture naytto_menu;
    public UnityEngine.GUITexture naytto_shoot;
    public UnityEngine.GUITexture naytto_kaasu;
    public UnityEngine.GUITexture naytto_jarru;
    public UnityEngine.GUITexture naytto_kasijarru;
    public UnityEngine.GUITexture naytto_gun;
    public UnityEngine.GUITexture naytto_pistol;
    public UnityEngine.GUITexture naytto_shotgun;
    public UnityEngine.GUITexture naytto_tommygun;
    public UnityEngine.GUITexture naytto_machine;
    public UnityEngine.GUITexture naytto_mortar;
    public UnityEngine.GUITexture naytto_car;
    public UnityEngine.GUITexture naytto_carDamage;
    public UnityEngine.GUITexture naytto_gameSaved;
    public UnityEngine.GUITexture naytto_newTommy;
    public UnityEngine.GUITexture naytto_newMachine;
    public UnityEngine.GUITexture naytto_newShot;
    public UnityEngine.GUITexture naytto_coins;
    public UnityEngine.GameObject kysymysIkkuna_pause;
    public UnityEngine.GameObject kysymysIkkuna_valikkoon;
    public UnityEngine.GameObject ajastinIkkuna;
    public UnityEngine.GameObject ostosIkkuna;
    /// <summary>
    /// True while a window instance is open. Update hides the on-screen controls while it is set,
    /// getInput skips touch and gear handling, and the wrecked-car countdown does not open a second
    /// window.
    /// </summary>
    public bool ikkunaAuki;
    /// <summary>
    /// Decides what Escape does while a window is open: "reload" reloads the current level, "menu"
    /// loads level 0, and any other value only destroys ikkuna.
    /// </summary>
    public string escKomento;
    public UnityEngine.GameObject ikkuna;
    /// <summary>
    /// Records what GuiControlsEnable last applied, so Update calls it only when this disagrees
    /// with ikkunaAuki.
    /// </summary>
    public bool guiEnabled;
    public bool tutorial;
    /// <summary>
    /// Current tutorial step; getInputTut moves it through "gas", "brake", "shootTest", "shoot",
    /// "buy" and "end" in that order.
    /// </summary>
    public string tutorialPhase;
    /// <summary>
    /// Screen-pixel endpoints of the tutorial hint's slide; tutorialT is the 0..1 factor that
    /// interpolates between them.
    /// </summary>
    public UnityEngine.Vector2 tutorialFrom;
    public UnityEngine.Vector2 tutorialTo;
    public float tutorialT;
    public UnityEngine.GameObject tutorialSound1;
    public UnityEngine.GameObject tutorialSound2;
    /// <summary>
    /// Points gained since the "shoot" step began; pisteetUpdate adds to it only while tutorial is
    /// true, and a total above 100 ends that step.
    /// </summary>
    public int tutorialCoins;
    /// <summary>
    /// Set by OstosTehty when a purchase finishes during the tutorial; the "buy" step waits for it.
    /// </summary>
    public bool tutorialBuy;
    public float tutorialTime;
    public UnityEngine.ParticleSystem gun2;
    public UnityEngine.ParticleSystem gun_shotgun;
    public UnityEngine.GameObject weapon;
    public UnityEngine.GameObject weapon1;
    public UnityEngine.GameObject weapon2;
    public UnityEngine.GameObject weapon3;
    public UnityEngine.GameObject weapon4;
    public UnityEngine.GameObject weapon5;
    public UnityEngine.GameObject ammus;
    public UnityEngine.WheelCollider wheelRL;
    public UnityEngine.WheelCollider wheelRR;
    public UnityEngine.WheelCollider wheelFL;
    public UnityEngine.WheelCollider wheelFR;
    /// <summary>
    /// getInput clamps the tilt steering angle to this range and divides by maxSteer to get a -1..1
    /// steer input.
    /// </summary>
    public int minSteer = -25;
    public int maxSteer = 25;
    /// <summary>
    /// Numerator of the speed-dependent steering gain smuutos that getInput recomputes every frame.
    /// </summary>
    public float sdelta = 1;
    public float smuutos;
    public int maxSpeed = 150;
    public int maxTorque = 150;
    /// <summary>
    /// Magnitude of the rigidbody velocity, refreshed at the start of each active Update and used
    /// by the steering gain and water effects.
    /// </summary>
    public float speed;
    /// <summary>
    /// Engine pitch factor that Update derives from rpm, the absolute mean of the two rear wheel
    /// rpm values.
    /// </summary>
    public float aanikerroin;
    public float rpm;
    public float curSteer;
    public UnityEngine.AudioClip moottoriKay;
    public UnityEngine.AudioClip moottoriKaasua;
    public UnityEngine.AudioClip aseAani;
    public UnityEngine.AudioSource aaniLahde;
    public UnityEngine.AudioSource aanilahde_shotgun;
    public UnityEngine.AudioSource aanilahde_pistooli;
    public UnityEngine.AudioSource aanilahde_tommy;
    public UnityEngine.AudioSource aanilahde_mortar;
    public UnityEngine.AudioSource aanilahde_lataus;
    public UnityEngine.AudioSource aaniLahdePieni;
    public UnityEngine.AudioSource aaniLahdeKeski;
    public UnityEngine.AudioSource aaniLahdeSuuri;
    public UnityEngine.AudioSource aanilahdeBell;
    public UnityEngine.AudioSource aaniLahde_torvi;
    public UnityEngine.AudioSource skidAudio;
    public UnityEngine.AudioSource taustamusa;
    /// <summary>
    /// +1 while a touch holds naytto_kaasu, -1 for naytto_jarru; Update resets it to 0 before
    /// reading input.
    /// </summary>
    public float verti;
    /// <summary>
    /// One-frame fire request: Update clears it, getInput may set it to 1, and Update fires when it
    /// is 1.
    /// </summary>
    public int shoot;
    /// <summary>
    /// Index of the equipped weapon, 0 to 4; it indexes ammukset and aseet.
    /// </summary>
    public int ase;
    public int maxAse;
    /// <summary>
    /// Ammo per weapon index. -1 means unlimited and is never decremented; a count of 0 makes a
    /// fire request call vaihdaAse instead of firing.
    /// </summary>
    public int[] ammukset;
    /// <summary>
    /// Last ammo value written to naytto_ammukset, so the text is rebuilt only when the count
    /// changes.
    /// </summary>
    public int ed_ammukset;
    /// <summary>
    /// Kept in 0..100 by damageUpdate. Update lowers it by 2 per second while it is strictly
    /// between 0 and 100; at 100 or more the car breaks up.
    /// </summary>
    public float damage;
    public float gasoline;
    /// <summary>
    /// Damage stage, ceil(damage / 20); prev_phase holds the stage last applied so smoke and torque
    /// change only on a transition.
    /// </summary>
    public int phase = 0;
    public int prev_phase;
    public int runkoPhase;
    /// <summary>
    /// Set once damage reaches 100; from then on getInput forces full brake and handbrake and
    /// cancels shots.
    /// </summary>
    public bool hajonnut;
    /// <summary>
    /// vedenPinta is the water surface height given to VesiIn; vedessa says whether the car is
    /// inside a water area.
    /// </summary>
    public float vedenPinta;
    public bool vedessa;
    public UnityEngine.ParticleSystem vesiRoiske1;
    public UnityEngine.ParticleSystem vesiRoiske2;
    public UnityEngine.AudioSource vesiSound;
    public UnityEngine.GameObject savuValkoinen;
    public UnityEngine.GameObject savuMusta;
    public UnityEngine.GameObject savuMustempi;
    public UnityEngine.GameObject savuTuli;
    /// <summary>
    /// A prefab until the car breaks up; Update then replaces it with the spawned fire instance
    /// attached to the car.
    /// </summary>
    public UnityEngine.GameObject savuTuli_loppu;
    /// <summary>
    /// Update sets this to null right after spawning it, so the explosion and the body swap happen
    /// only once.
    /// </summary>
    public UnityEngine.GameObject rajahdys;
    public UnityEngine.GameObject tormays_rajahdys;
    public UnityEngine.GameObject damageCar;
    public UnityEngine.GameObject runko;
    public UnityEngine.GameObject runkoEtuHajonnut;
    public UnityEngine.GameObject runkoEtuHajonnut2;
    public UnityEngine.GameObject runkoEtuHajonnut3;
    public UnityEngine.GameObject runkoEtuHajonnut4;
    public UnityEngine.GameObject runkoHajonnut;
    public UnityEngine.GameObject runkoHajonnutOvi1;
    public UnityEngine.GameObject runkoHajonnutOvi2;
    public UnityEngine.GameObject runkoHajonnutOvi3;
    public UnityEngine.GameObject runkoHajonnutOvi4;
    public UnityEngine.GameObject runkoHajonnutTaka1;
    public UnityEngine.GameObject runkoHajonnutTaka2;
    public UnityEngine.GameObject runkoHajonnutEtupelti;
    public UnityEngine.GameObject valo_etu;
    public UnityEngine.GameObject valo_yla;
    public UnityEngine.GameObject varjo;
    /// <summary>
    /// Score shown in naytto_pisteet; ed_pisteet caches the value last shown.
    /// </summary>
    public int pisteet = 0;
    public int ed_pisteet;
    public float matka;
    public float alku_paikka;
    public UnityEngine.GameObject highway;
    /// <summary>
    /// highwayDrive2 on the road object found in Start; used for saving, the record key, the level
    /// counter and the debug text.
    /// </summary>
    public highwayDrive2 script;
    public float velocityAlku;
    public string velocityName;
    /// <summary>
    /// Seconds since the last automatic shot; it starts at 1 so the first held shot fires at once.
    /// </summary>
    float aseAika = 1f;
    /// <summary>
    /// Seconds since the break-up began; drives the delayed parts and the 3-second move to the
    /// store.
    /// </summary>
    float aika;
    float edSpeed;
    float[] speedAika;
    float speedAikaMit;
    int speedAikaInd;
    int edSpeedAikaInd;
    int edSpeedInd;
    float collTimer;
    /// <summary>
    /// True while no wheel reports a ground hit; Update uses it to detect a landing.
    /// </summary>
    public bool kaikkiIlmassa;
    /// <summary>
    /// Ownership per weapon index, filled by paatteleAseet.
    /// </summary>
    public bool[] aseet;
    /// <summary>
    /// Set in Start to "E1", "E2", "E3", "Tutorial" or "Demo"; "Demo" and "Tutorial" skip saving
    /// and change the HUD counter text.
    /// </summary>
    public string episode;
    /// <summary>
    /// gameLkm is the level total shown in the counter, gameCurr the current level and ed_gameCurr
    /// the value last drawn.
    /// </summary>
    public int gameLkm;
    public int gameCurr;
    public int ed_gameCurr;
    public int difficulty;
    public bool block_paalla;
    /// <summary>
    /// Car body and wheel colliders that Start and Update stop from colliding with collCam and
    /// collDam.
    /// </summary>
    public UnityEngine.Collider collTop;
    public UnityEngine.Collider collBase;
    public UnityEngine.Collider collFL;
    public UnityEngine.Collider collFR;
    public UnityEngine.Collider collRL;
    public UnityEngine.Collider collRR;
    public UnityEngine.Collider collCam;
    public UnityEngine.Collider collDam;
    /// <summary>
    /// Seconds accumulated by the audio fade-in in Update.
    /// </summary>
    public float apuAika;
    /// <summary>
    /// Set by asetaIkkunaAuki; together with ikkunaAuki it keeps Update from unpausing the
    /// AudioListener.
    /// </summary>
    public bool pause;
    /// <summary>
    /// Demo timer in seconds; ajastinKay makes Update advance it, and ajastinTarkistus makes the
    /// next ajastinStart end the run instead of restarting it.
    /// </summary>
    public float ajastinAika;
    public bool ajastinKay;
    public bool ajastinTarkistus;
    /// <summary>
    /// Shared settings component (volumes, difficulty, ABS/TC/ESP, FPS flag) found or created in
    /// Start; most audio setup reads it.
    /// </summary>
    public Yhteisalue yhteisalue;
    public UnityEngine.GameObject yleis;
    /// <summary>
    /// Set by sammuta; Update then only keeps the engine sound stopped.
    /// </summary>
    public bool sammutettu;

    /// <summary>
    /// Copies the shared effects volume onto the given source, and onto the AudioSource that
    /// a.audio returns if there is one; a null source is ignored.
    /// </summary>
    public virtual void asetaFX_Volume(UnityEngine.AudioSource a)
    {
        if (a != null)
        {
            a.volume = yhteisalue.fx_volume;
            if (a.audio != null)
                a.audio.volume = yhteisalue.fx_volume;
        }
    }

    public virtual void Start()
    {
        // The window and pause state is reset first because later steps in Start may open a Demo
        // window.
        sammutettu = false;
        apuAika = 0;
        pause = false;
        ikkunaAuki = false;
        ikkuna = null;
        escKomento = "";
        ajastinTarkistus = false;
        // Car colliders stop colliding with collCam and collDam; collTop and collBase are included
        // only when active. Update repeats the same calls every frame.
        if (collCam != null && collCam.active)
        {
            if (collTop.active)
                UnityEngine.Physics.IgnoreCollision(collTop, collCam, true);
            if (collBase.active)
                UnityEngine.Physics.IgnoreCollision(collBase, collCam, true);
            UnityEngine.Physics.IgnoreCollision(collFL, collCam, true);
            UnityEngine.Physics.IgnoreCollision(collFR, collCam, true);
            UnityEngine.Physics.IgnoreCollision(collRL, collCam, true);
            UnityEngine.Physics.IgnoreCollision(collRR, collCam, true);
        }
        if (collDam != null && collDam.active)
        {
            if (collTop.active)
                UnityEngine.Physics.IgnoreCollision(collTop, collDam, true);
            if (collBase.active)
                UnityEngine.Physics.IgnoreCollision(collBase, collDam, true);
            UnityEngine.Physics.IgnoreCollision(collFL, collDam, true);
            UnityEngine.Physics.IgnoreCollision(collFR, collDam, true);
            UnityEngine.Physics.IgnoreCollision(collRL, collDam, true);
            UnityEngine.Physics.IgnoreCollision(collRR, collDam, true);
        }
        block_paalla = true;
        // Instantiating yleis gives the new object the "(Clone)" suffix, so a later lookup in the
        // same scene finds it instead of creating a second one.
        UnityEngine.GameObject g = null;
        g = UnityEngine.GameObject.Find("Yhteisalue(Clone)");
        if (g == null)
            g = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(yleis);
        yhteisalue = (Yhteisalue)g.GetComponent(typeof(Yhteisalue));
        difficulty = yhteisalue.difficulty;
        skidAudio.loop = true;
        skidAudio.playOnAwake = true;
        skidAudio.volume = 0;
        speedAika = new float[30];
        speedAikaInd = 0;
        edSpeedAikaInd = 0;
        edSpeedInd = speedAika.Length - 1;
        speedAikaMit = 0;
        curSteer = 0;
        // The engine sound loops on this GameObject's AudioSource; Update sets its pitch from rpm.
        gameObject.audio.Play();
        gameObject.audio.loop = true;
        gameObject.audio.volume = yhteisalue.fx_volume;
        asetaFX_Volume(aanilahde_shotgun);
        asetaFX_Volume(aanilahde_pistooli);
        asetaFX_Volume(aanilahde_tommy);
        asetaFX_Volume(aanilahde_mortar);
        asetaFX_Volume(aanilahde_lataus);
        asetaFX_Volume(aaniLahdePieni);
        asetaFX_Volume(aaniLahdeKeski);
        asetaFX_Volume(aaniLahdeSuuri);
        asetaFX_Volume(aanilahdeBell);
        asetaFX_Volume(aaniLahde_torvi);
        asetaFX_Volume(skidAudio);
        if (taustamusa != null)
        {
            // Music plays from an instantiated copy, and the field then points at that scene
            // instance.
            taustamusa = (UnityEngine.AudioSource)UnityEngine.Object.Instantiate(taustamusa);
            taustamusa.Play();
            taustamusa.volume = yhteisalue.music_volume;
        }
        // A zero local scale makes a GUITexture take its size and position from pixelInset in
        // screen pixels, so layout below works only through pixelInset and pixelOffset.
        naytto_kaasu = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(naytto_kaasu, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
        naytto_kaasu.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        naytto_jarru = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(naytto_jarru, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
        naytto_jarru.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        naytto_shoot = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(naytto_shoot, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
        naytto_shoot.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        naytto_gun = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(naytto_gun, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
        naytto_gun.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        naytto_reload = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(naytto_reload, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
        naytto_reload.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        naytto_exit = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(naytto_exit, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
        naytto_exit.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        naytto_pisteet = (UnityEngine.GUIText)UnityEngine.Object.Instantiate(naytto_pisteet, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
        naytto_pisteet.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        naytto_ammukset = (UnityEngine.GUIText)UnityEngine.Object.Instantiate(naytto_ammukset, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
        naytto_ammukset.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        naytto_ammukset.alignment = UnityEngine.TextAlignment.Center;
        naytto_matka = (UnityEngine.GUIText)UnityEngine.Object.Instantiate(naytto_matka, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
        naytto_matka.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        naytto_nopeus = (UnityEngine.GUIText)UnityEngine.Object.Instantiate(naytto_nopeus, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
        naytto_nopeus.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        // naytto_kierrokset is created only when FPS is 1, and every later use checks the same
        // flag.
        if (yhteisalue.FPS == 1)
        {
            naytto_kierrokset = (UnityEngine.GUIText)UnityEngine.Object.Instantiate(naytto_kierrokset, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
            naytto_kierrokset.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        }
        naytto_car = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(naytto_car, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
        naytto_car.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        naytto_carDamage = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(naytto_carDamage, new UnityEngine.Vector3(0, 0, 1), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
        naytto_carDamage.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        naytto_coins = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(naytto_coins, new UnityEngine.Vector3(0, 0, 1), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
        naytto_coins.transform.localScale = new UnityEngine.Vector3(0, 0, 0);

        UnityEngine.Rect ins;
        UnityEngine.Vector2 offset;

        // Each texture is scaled by asetaKoko before it is placed: kaasu bottom-right, jarru
        // bottom-left, and shoot and gun 1.5 kaasu heights above the bottom on each side (a scaled
        // height of 80 puts them at y 120).
        asetaKoko(naytto_kaasu);
        ins = naytto_kaasu.pixelInset;
        ins.x = UnityEngine.Screen.width - naytto_kaasu.pixelInset.width;
        ins.y = 0;
        naytto_kaasu.pixelInset = ins;

        asetaKoko(naytto_jarru);
        ins = naytto_jarru.pixelInset;
        ins.x = 0;
        ins.y = 0;
        naytto_jarru.pixelInset = ins;

        asetaKoko(naytto_shoot);
        ins = naytto_shoot.pixelInset;
        ins.x = 0;
        ins.y = naytto_kaasu.pixelInset.height * 1.5f;
        naytto_shoot.pixelInset = ins;

        asetaKoko(naytto_gun);
        ins = naytto_gun.pixelInset;
        ins.x = UnityEngine.Screen.width - naytto_gun.pixelInset.width;
        ins.y = naytto_kaasu.pixelInset.height * 1.5f;
        naytto_gun.pixelInset = ins;

        asetaKoko(naytto_reload);
        ins = naytto_reload.pixelInset;
        // reload and exit sit symmetrically about the centre, each 1.1 reload widths away: on an
        // 800-wide screen with 100-wide icons, reload x is 400-110-50 = 240 and exit x is
        // 400+110-50 = 460.
        ins.x = UnityEngine.Screen.width / 2 - naytto_reload.pixelInset.width * 1.1f - naytto_reload.pixelInset.width / 2;
        ins.y = 0;
        naytto_reload.pixelInset = ins;

        asetaKoko(naytto_exit);
        ins = naytto_exit.pixelInset;
        ins.x = UnityEngine.Screen.width / 2 + naytto_reload.pixelInset.width * 1.1f - naytto_exit.pixelInset.width / 2;
        ins.y = 0;
        naytto_exit.pixelInset = ins;

        // coins goes in the top-left corner and the score text starts just right of it at the top
        // edge.
        asetaKoko(naytto_coins);
        ins = naytto_coins.pixelInset;
        ins.x = 0;
        ins.y = UnityEngine.Screen.height - naytto_coins.pixelInset.height;
        naytto_coins.pixelInset = ins;

        offset = naytto_pisteet.pixelOffset;
        offset.x = naytto_coins.pixelInset.width;
        offset.y = UnityEngine.Screen.height;
        naytto_pisteet.pixelOffset = offset;
        naytto_pisteet.text = "";

        offset = naytto_matka.pixelOffset;
        offset.x = UnityEngine.Screen.width - 220;
        offset.y = UnityEngine.Screen.height;
        naytto_matka.pixelOffset = offset;

        offset = naytto_nopeus.pixelOffset;
        offset.x = UnityEngine.Screen.width / 2 - 150;
        offset.y = 400;
        naytto_nopeus.pixelOffset = offset;

        if (yhteisalue.FPS == 1)
        {
            offset = naytto_kierrokset.pixelOffset;
            offset.x = naytto_kaasu.pixelInset.width + 1;
            offset.y = 20;
            naytto_kierrokset.pixelOffset = offset;
        }

        asetaKoko(naytto_car);
        ins = naytto_car.pixelInset;
        ins.x = 0;
        ins.y = naytto_kaasu.pixelInset.height * 3;
        naytto_car.pixelInset = ins;

        // The damage bar starts a full width left of the screen (x = -width); Update slides it
        // right in proportion to damage.
        asetaKoko(naytto_carDamage);
        ins = naytto_carDamage.pixelInset;
        ins.x = -naytto_carDamage.pixelInset.width;
        ins.y = naytto_kaasu.pixelInset.height * 3 + naytto_carDamage.pixelInset.height / 2;
        naytto_carDamage.pixelInset = ins;

        // prev_phase is set equal to phase so the first Update does not run the phase-0 branch and
        // its bell.
        damage = 0;
        phase = 0;
        runkoPhase = 0;
        prev_phase = phase;
        gasoline = 100f;
        hajonnut = false;
        runkoHajonnut.active = false;
        runkoHajonnutOvi1.active = false;
        runkoHajonnutOvi2.active = false;
        savuValkoinen.active = false;
        savuMusta.active = false;
        savuMustempi.active = false;
        savuTuli.active = false;
        savuTuli_loppu.active = false;
        damageCar.particleSystem.Stop();
        if (aaniLahdeSuuri != null)
            aaniLahdeSuuri.minDistance = 50;
        if (aaniLahdeKeski != null)
            aaniLahdeKeski.minDistance = 50;
        if (aaniLahdePieni != null)
            aaniLahdePieni.minDistance = 50;
        // The first road object found wins, in the order highway, kaupunki, motherShip, TestDrive;
        // script is set only when one exists.
        g = null;
        g = UnityEngine.GameObject.Find("tie_highway");
        if (g == null)
            g = UnityEngine.GameObject.Find("tie_kaupunki");
        if (g == null)
            g = UnityEngine.GameObject.Find("tie_motherShip");
        if (g == null)
            g = UnityEngine.GameObject.Find("tieTestDrive");
        if (g != null)
            script = (highwayDrive2)g.GetComponent(typeof(highwayDrive2));
        if (g != null)
        {
            if (g.name == "tie_highway")
            {
                episode = "E1";
                gameLkm = 19;
            }
            if (g.name == "tie_kaupunki")
            {
                episode = "E2";
                gameLkm = 19;
            }
            if (g.name == "tie_motherShip")
            {
                episode = "E3";
                gameLkm = 19;
            }
        }
        if (g != null && g.name == "tieTestDrive")
        {
            // valittuTaso 1 starts the tutorial: the hint is centred with a font of 20 * width /
            // 480 (40 on a 960-wide screen) and first slides toward the centre of the kaasu
            // button.
            if (UnityEngine.PlayerPrefs.GetInt("valittuTaso") == 1)
            {
                episode = "Tutorial";
                gameLkm = 1;
                tutorial = true;
                tutorialPhase = "gas";
                naytto_ilmoitus = (UnityEngine.GUIText)UnityEngine.Object.Instantiate(naytto_ilmoitus, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
                naytto_ilmoitus.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
                naytto_ilmoitus.alignment = UnityEngine.TextAlignment.Center;
                naytto_ilmoitus.anchor = UnityEngine.TextAnchor.MiddleCenter;
                tutorialSound1 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(tutorialSound1);
                tutorialSound2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(tutorialSound2);
                UnityEngine.Vector2 keskikohta = naytto_ilmoitus.pixelOffset;
                keskikohta.x = UnityEngine.Screen.width / 2;
                keskikohta.y = UnityEngine.Screen.height / 2;
                naytto_ilmoitus.pixelOffset = keskikohta;
                naytto_ilmoitus.fontSize = (20 * UnityEngine.Screen.width) / 480;
                tutorialFrom = naytto_ilmoitus.pixelOffset;
                tutorialTo = naytto_kaasu.pixelInset.center;
                tutorialT = 0;
                naytto_ilmoitus.text = "Welcom to\nRoadPatror Academy!\nPress gas pedal \nto accelerate";
            }
            else
            {
                // Any other valittuTaso on the test road is Demo: a window opens at once with
                // escKomento "menu". Values 2 and 3 fill its texts and gameLkm; other values leave
                // both as they were.
                episode = "Demo";
                ikkunaAuki = true;
                escKomento = "menu";
                ikkuna = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(ajastinIkkuna);
                windowControl h = (windowControl)ikkuna.GetComponent(typeof(windowControl));
                if (UnityEngine.PlayerPrefs.GetInt("valittuTaso") == 2)
                {
                    gameLkm = 2;
                    h.teksti = "Basic Drive";
                    h.teksti2 = "";
                    h.teksti3 = "Drive as fast as you can";
                    h.teksti4 = "";
                    h.aika2 = "";
                    h.button1 = "Play";
                }
                if (UnityEngine.PlayerPrefs.GetInt("valittuTaso") == 3)
                {
                    gameLkm = 3;
                    h.teksti = "Basic Shoot";
                    h.teksti2 = "";
                    h.teksti3 = "Shoot all you can";
                    h.teksti4 = "";
                    h.aika2 = "";
                    h.button1 = "Play";
                }
                h.naytto_reload = naytto_reload;
                h.naytto_exit = naytto_exit;
                h.naytto_shoot = naytto_shoot;
                h.naytto_kaasu = naytto_kaasu;
                h.naytto_jarru = naytto_jarru;
                h.naytto_gun = naytto_gun;
                h.naytto_pistol = naytto_pistol;
                h.naytto_shotgun = naytto_shotgun;
                h.naytto_tommygun = naytto_tommygun;
                h.naytto_machine = naytto_machine;
                h.naytto_mortar = naytto_mortar;
                h.naytto_car = naytto_car;
            }
        }
        // ammukset must exist before asetaAse and paatteleAseet, and asetaAse also needs the sized
        // naytto_kaasu and the naytto_ammukset instance created above; aseet is allocated just
        // before paatteleAseet fills it.
        ammukset = new int[5];
        if (script != null)
            script.lataaPisteet();
        asetaAse(ase);
        aseet = new bool[5];
        paatteleAseet();
        maxAse = haeMaxAse();
        setupAuto();
        // A stored level of 0 falls back to script.gasLkm, which needs a road object carrying
        // highwayDrive2.
        gameCurr = UnityEngine.PlayerPrefs.GetInt("valittuTaso");
        if (gameCurr == 0)
            gameCurr = script.gasLkm;
        ed_gameCurr = 0;
        // On the motherShip road, levels above 12 start with the lights on.
        if (g != null && g.name == "tie_motherShip")
        {
            if (gameCurr > 12)
                valot(true);
        }
    }

    /// <summary>
    /// Turns each assigned light object and its children on or off; valot_pois and valot_paalle are
    /// fixed-argument wrappers.
    /// </summary>
    public virtual void valot(bool b)
    {
        if (valo_etu != null)
            valo_etu.SetActiveRecursively(b);
        if (valo_yla != null)
            valo_yla.SetActiveRecursively(b);
    }

    public virtual void valot_pois()
    {
        valot(false);
    }

    public virtual void valot_paalle()
    {
        valot(true);
    }

    /// <summary>
    /// Refreshes gameCurr from the road script; Update redraws the counter on its next frame
    /// because gameCurr then differs from ed_gameCurr.
    /// </summary>
    public virtual void updateGameCurr()
    {
        gameCurr = script.haeNykyinenTaso();
    }

    /// <summary>
    /// Shows or hides every HUD element together and records the state in guiEnabled;
    /// naytto_kierrokset is touched only when FPS is 1 because only then was it instantiated.
    /// </summary>
    public virtual void GuiControlsEnable(bool b)
    {
        naytto_kaasu.enabled = b;
        naytto_jarru.enabled = b;
        naytto_shoot.enabled = b;
        naytto_gun.enabled = b;
        naytto_reload.enabled = b;
        naytto_exit.enabled = b;
        naytto_pisteet.enabled = b;
        naytto_ammukset.enabled = b;
        naytto_matka.enabled = b;
        if (yhteisalue.FPS == 1)
            naytto_kierrokset.enabled = b;
        naytto_car.enabled = b;
        naytto_carDamage.enabled = b;
        naytto_coins.enabled = b;
        guiEnabled = b;
    }

    /// <summary>
    /// Configures the CarSettings and CarControl on this GameObject: ABS, TC and ESP come from
    /// yhteisalue and the other values are fixed. If either component is missing, it only logs.
    /// </summary>
    public virtual void setupAuto()
    {
        CarControl autokontroller = null;
        CarSettings autonAsetukset = null;
        autonAsetukset = (CarSettings)GetComponent(typeof(CarSettings));
        autokontroller = (CarControl)GetComponent(typeof(CarControl));
        if (autonAsetukset == null)
            UnityEngine.Debug.Log("liikutaAutosIxberel setupAuto CarContol not found?!");
        else if (autokontroller == null)
            UnityEngine.Debug.Log("liikutaAutosIxberel setupAuto CarSettings not found?!");
        else
        {
            autokontroller.motorPerformancePeak = 5.0f;
            autonAsetukset.description = "Default car";
            autonAsetukset.hasABS = true;
            autonAsetukset.hasTC = true;
            autonAsetukset.hasESP = true;
            autonAsetukset.hasTractionModes = 1;
            autonAsetukset.mainTractionAxle = 2;
            autonAsetukset.hasVariableStabilizer = true;
            autonAsetukset.mainStabilizerMode = 0;
            autonAsetukset.abs = yhteisalue.abs;
            autonAsetukset.tc = yhteisalue.trc;
            autonAsetukset.esp = yhteisalue.esp;
            autonAsetukset.tractionAxle = 2;
            autonAsetukset.stabilizerMode = 0;
            autonAsetukset.stabilizerFactor = 1.0f;
            autonAsetukset.espLevel = 0.5f;
            autonAsetukset.bypassTC = false;
            autonAsetukset.serviceMode = false;
            // The CoM lookup only logs when no such object exists; nothing is done with it when
            // found.
            UnityEngine.GameObject com = UnityEngine.GameObject.Find("CoM");
            if (com != null)
                return;
            UnityEngine.Debug.Log("liikutaAutosIxberel setupAuto CoM not found?!");
        }
    }

    /// <summary>
    /// Scales width by Screen.width / 800 and height by Screen.height / 480, so a 64x64 inset
    /// becomes 128x128 on a 1600x960 screen. Each call scales again, so it is applied once to each
    /// fresh instance.
    /// </summary>
    public virtual void asetaKoko(UnityEngine.GUITexture icon)
    {
        UnityEngine.Rect ins = icon.pixelInset;
        ins.width = icon.pixelInset.width * UnityEngine.Screen.width / 800;
        icon.pixelInset = ins;
        UnityEngine.Rect ins2 = icon.pixelInset;
        ins2.height = icon.pixelInset.height * UnityEngine.Screen.height / 480;
        icon.pixelInset = ins2;
    }

    /// <summary>
    /// Equips the highest weapon index whose ammo is positive or -1; paatteleAseet gives index 0
    /// the value -1, so the search stops at 0 at the latest. With ammukset {-1,0,30,0,0} it picks
    /// 2. Ownership in aseet is not checked.
    /// </summary>
    public virtual void vaihdaAse()
    {
        for (int i = aseet.Length - 1; i >= 0; i--)
        {
            if (ammukset[i] > 0 || ammukset[i] == -1)
            {
                ase = i;
                asetaAse(i);
                break;
            }
        }
    }

    /// <summary>
    /// Equips the weapon only if aseet marks it owned; otherwise it logs and keeps the current one.
    /// </summary>
    public virtual void uusiAse(int a)
    {
        if (aseet[a])
            asetaAse(a);
        else
            UnityEngine.Debug.Log("liikutaAutosIxberel uusiAse Yritetty asettaa ase " + a + " , joka ei ole voimassa");
    }

    /// <summary>
    /// Index 0 is always owned with unlimited ammo. Indices 1 to 4 read their saved counts and
    /// count as owned when the purchase flag is 1 or the count is positive or -1. For example,
    /// shotgun flag 0 with shotgunBullets 12 still makes index 3 owned.
    /// </summary>
    public virtual void paatteleAseet()
    {
        aseet[0] = true;
        aseet[1] = false;
        aseet[2] = false;
        aseet[3] = false;
        aseet[4] = false;
        ammukset[0] = -1;
        ammukset[1] = UnityEngine.PlayerPrefs.GetInt("submachinegunBullets");
        ammukset[2] = UnityEngine.PlayerPrefs.GetInt("machinegunBullets");
        ammukset[3] = UnityEngine.PlayerPrefs.GetInt("shotgunBullets");
        ammukset[4] = UnityEngine.PlayerPrefs.GetInt("mortarBullets");
        if (UnityEngine.PlayerPrefs.GetInt("submachinegun") == 1 || ammukset[1] > 0 || ammukset[1] == -1)
            aseet[1] = true;
        if (UnityEngine.PlayerPrefs.GetInt("machinegun") == 1 || ammukset[2] > 0 || ammukset[2] == -1)
            aseet[2] = true;
        if (UnityEngine.PlayerPrefs.GetInt("shotgun") == 1 || ammukset[3] > 0 || ammukset[3] == -1)
            aseet[3] = true;
        if (UnityEngine.PlayerPrefs.GetInt("mortar") == 1 || ammukset[4] > 0 || ammukset[4] == -1)
            aseet[4] = true;
    }

    /// <summary>
    /// Works in two modes. Before ajastinCheck it resets the timer to 0 and starts it. After
    /// ajastinCheck each call stops the timer and shows a result window, unless an
    /// "ajastinIkkuna(Clone)" is already open, which the Demo start window also is.
    /// </summary>
    public virtual void ajastinStart()
    {
        if (ajastinTarkistus)
        {
            ajastinKay = false;
            if (UnityEngine.GameObject.Find("ajastinIkkuna(Clone)") != null)
                return;
            // The record key combines script.seqInd with a trailing "0". A stored 0 counts as no
            // record and becomes 100000, so any run beats it. A time equal to the record is not a
            // new record because the test is strict.
            float ajastinRekord = UnityEngine.PlayerPrefs.GetFloat("nopein" + script.seqInd + "0");
            if (ajastinRekord == 0)
                ajastinRekord = 100000;
            ikkunaAuki = true;
            escKomento = "menu";
            ikkuna = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(ajastinIkkuna);
            windowControl windBox = null;
            windBox = (windowControl)ikkuna.GetComponent(typeof(windowControl));
            if (ajastinAika < ajastinRekord)
            {
                windBox.teksti3 = "New record !!!";
                UnityEngine.PlayerPrefs.SetFloat("nopein" + script.seqInd + "0", ajastinAika);
                UnityEngine.PlayerPrefs.Save();
            }
            else
            {
                windBox.teksti3 = "Best time:";
                windBox.aika3 = ajastinRekord.ToString("F2");
            }
            windBox.teksti2 = "Your time:";
            windBox.aika2 = " " + ajastinAika.ToString("F2");
            windBox.teksti = "Basic Drive";
            windBox.button1 = "Replay";
            windBox.naytto_reload = naytto_reload;
            windBox.naytto_exit = naytto_exit;
            windBox.naytto_shoot = naytto_shoot;
            windBox.naytto_kaasu = naytto_kaasu;
            windBox.naytto_jarru = naytto_jarru;
            windBox.naytto_gun = naytto_gun;
            windBox.naytto_pistol = naytto_pistol;
            windBox.naytto_shotgun = naytto_shotgun;
            windBox.naytto_tommygun = naytto_tommygun;
            windBox.naytto_machine = naytto_machine;
            windBox.naytto_mortar = naytto_mortar;
            windBox.naytto_car = naytto_car;
        }
        else
        {
            ajastinAika = 0;
            ajastinKay = true;
        }
    }

    public virtual void ajastinCheck()
    {
        ajastinTarkistus = true;
    }

    /// <summary>
    /// Opens the store window with toiminto "auto_hajosi" and the requested action as alitoiminto
    /// when the store reports the shotgun as purchasable. Otherwise "reload" reloads the level and
    /// any other action opens kysymysIkkuna_valikkoon. With no store object the level reloads
    /// whatever toiminto was passed.
    /// </summary>
    public virtual void myymalaan(string toiminto)
    {
        UnityEngine.GameObject store = UnityEngine.GameObject.Find("Store(Clone)");
        Myymala kauppa = null;
        if (store != null)
            kauppa = (Myymala)store.GetComponent(typeof(Myymala));
        UnityEngine.Debug.Log("liikutaAutosIxberel myymalaan alku toiminto=" + toiminto);
        if (kauppa != null)
        {
            if (kauppa.ostettavissa("shotgun"))
            {
                ikkunaAuki = true;
                escKomento = "";
                ikkuna = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(ajastinIkkuna);
                windowControl windBox = null;
                windBox = (windowControl)ikkuna.GetComponent(typeof(windowControl));
                windBox.toiminto = "auto_hajosi";
                windBox.alitoiminto = toiminto;
                windBox.teksti = "Store";
                windBox.iconShotgun = naytto_shotgun;
                windBox.naytto_reload = naytto_reload;
                windBox.naytto_exit = naytto_exit;
                windBox.naytto_shoot = naytto_shoot;
                windBox.naytto_kaasu = naytto_kaasu;
                windBox.naytto_jarru = naytto_jarru;
                windBox.naytto_gun = naytto_gun;
                windBox.naytto_pistol = naytto_pistol;
                windBox.naytto_shotgun = naytto_shotgun;
                windBox.naytto_tommygun = naytto_tommygun;
                windBox.naytto_machine = naytto_machine;
                windBox.naytto_mortar = naytto_mortar;
                windBox.naytto_car = naytto_car;
                return;
            }
            if (toiminto == "reload")
            {
                UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
                return;
            }
            ikkunaAuki = true;
            ikkuna = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(kysymysIkkuna_valikkoon);
            return;
        }
        UnityEngine.Debug.Log("liikutaAutosIxberel update myymälää ei löydy !? ");
        UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
    }

    /// <summary>
    /// Stops Car dead, zeroes pitch and roll but keeps yaw, then lifts it 0.6 with a random
    /// horizontal offset of up to 0.2 on x and z. Return and the naytto_reload button call it.
    /// </summary>
    public virtual void pysaytaAuto()
    {
        Car.rigidbody.velocity = UnityEngine.Vector3.zero;
        Car.rigidbody.angularVelocity = UnityEngine.Vector3.zero;
        UnityEngine.Vector3 v3 = Car.transform.localEulerAngles;
        v3.x = 0;
        Car.transform.localEulerAngles = v3;
        UnityEngine.Vector3 v4 = Car.transform.localEulerAngles;
        v4.z = 0;
        Car.transform.localEulerAngles = v4;
        Car.transform.position = Car.transform.position + new UnityEngine.Vector3(UnityEngine.Random.Range(-0.2f, 0.2f), 0.6f, UnityEngine.Random.Range(-0.2f, 0.2f));
    }

    /// <summary>
    /// Leaving tutorial mode here makes Update use getInput from the next frame, and the hint text
    /// is destroyed. Points are saved before the pause window opens.
    /// </summary>
    public virtual void PauseIkkuna()
    {
        if (tutorial)
        {
            tutorial = false;
            if (naytto_ilmoitus != null)
                UnityEngine.Object.Destroy(naytto_ilmoitus);
        }
        TalletaPisteet();
        ikkuna = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(kysymysIkkuna_pause);
        windowControl windBox = null;
        windBox = (windowControl)ikkuna.GetComponent(typeof(windowControl));
        windBox.toiminto = "pause";
        windBox.alitoiminto = "";
        windBox.teksti = "Paused";
        windBox.iconShotgun = naytto_shotgun;
        windBox.naytto_reload = naytto_reload;
        windBox.naytto_exit = naytto_exit;
        windBox.naytto_shoot = naytto_shoot;
        windBox.naytto_kaasu = naytto_kaasu;
        windBox.naytto_jarru = naytto_jarru;
        windBox.naytto_gun = naytto_gun;
        windBox.naytto_pistol = naytto_pistol;
        windBox.naytto_shotgun = naytto_shotgun;
        windBox.naytto_tommygun = naytto_tommygun;
        windBox.naytto_machine = naytto_machine;
        windBox.naytto_mortar = naytto_mortar;
        windBox.naytto_car = naytto_car;
    }

    /// <summary>
    /// Same window template as PauseIkkuna with toiminto "help"; the tutorial state is left as it
    /// is.
    /// </summary>
    public virtual void HelpIkkuna()
    {
        TalletaPisteet();
        ikkuna = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(kysymysIkkuna_pause);
        windowControl windBox = null;
        windBox = (windowControl)ikkuna.GetComponent(typeof(windowControl));
        windBox.toiminto = "help";
        windBox.alitoiminto = "";
        windBox.teksti = "Controls during the game";
        windBox.iconShotgun = naytto_shotgun;
        windBox.naytto_reload = naytto_reload;
        windBox.naytto_exit = naytto_exit;
        windBox.naytto_shoot = naytto_shoot;
        windBox.naytto_kaasu = naytto_kaasu;
        windBox.naytto_jarru = naytto_jarru;
        windBox.naytto_gun = naytto_gun;
        windBox.naytto_pistol = naytto_pistol;
        windBox.naytto_shotgun = naytto_shotgun;
        windBox.naytto_tommygun = naytto_tommygun;
        windBox.naytto_machine = naytto_machine;
        windBox.naytto_mortar = naytto_mortar;
        windBox.naytto_car = naytto_car;
    }

    /// <summary>
    /// Only during the tutorial: flags the purchase for the "buy" step and writes the current score
    /// to the "pisteet" key.
    /// </summary>
    public virtual void OstosTehty()
    {
        UnityEngine.Debug.Log("liikutaAutosIxberel OstosTehty  tutorial =" + tutorial + " pisteet=" + pisteet);
        if (tutorial)
        {
            tutorialBuy = true;
            UnityEngine.PlayerPrefs.SetInt("pisteet", pisteet);
            UnityEngine.PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// getInput runs first, so the step checks below see this frame's Car inputs and shoot flag.
    /// The steps are consecutive if blocks, so a step entered in this call is checked again within
    /// the same call.
    /// </summary>
    public virtual void getInputTut()
    {
        getInput();
        if (tutorialPhase == "gas")
        {
            if (Car.motorInput > 0)
            {
                tutorialPhase = "brake";
                UnityEngine.Vector2 keskikohta = naytto_ilmoitus.pixelOffset;
                keskikohta.x = UnityEngine.Screen.width / 2;
                keskikohta.y = UnityEngine.Screen.height / 2;
                naytto_ilmoitus.pixelOffset = keskikohta;
                naytto_ilmoitus.fontSize = (20 * UnityEngine.Screen.width) / 480;
                tutorialFrom = naytto_ilmoitus.pixelOffset;
                tutorialTo = naytto_jarru.pixelInset.center;
                tutorialT = 0;
                naytto_ilmoitus.text = "Good! \nPress brake to \nslow down and reverse";
                tutorialSound2.audio.Play();
            }
            else
            {
                // While waiting, tutorialT grows by 0.05 per second, so a full slide takes 20
                // seconds. The font shrinks from 20 to 10 units of width / 480: on a 480-wide
                // screen T = 0.5 gives 15. Here T wraps back to 0 and the slide repeats.
                if (tutorialT < 1.0f)
                    tutorialT = tutorialT + 0.05f * UnityEngine.Time.deltaTime;
                else
                    tutorialT = 0;
                naytto_ilmoitus.pixelOffset = UnityEngine.Vector2.Lerp(tutorialFrom, tutorialTo, tutorialT);
                naytto_ilmoitus.fontSize = (int)(((20 * UnityEngine.Screen.width) / 480) - (tutorialT * 10 * UnityEngine.Screen.width) / 480);
            }
        }
        if (tutorialPhase == "brake")
        {
            // getInput sets gearInput to -1 when the car is nearly stopped (forward speed at most
            // 0.2) and the brake exceeds 0.2, so this step ends once the player reverses.
            if (Car.gearInput == -1)
            {
                tutorialPhase = "shootTest";
                UnityEngine.Vector2 keskikohta = naytto_ilmoitus.pixelOffset;
                keskikohta.x = UnityEngine.Screen.width / 2;
                keskikohta.y = UnityEngine.Screen.height / 2;
                naytto_ilmoitus.pixelOffset = keskikohta;
                naytto_ilmoitus.fontSize = (20 * UnityEngine.Screen.width) / 480;
                tutorialFrom = naytto_ilmoitus.pixelOffset;
                tutorialTo = naytto_shoot.pixelInset.center;
                tutorialT = 0;
                naytto_ilmoitus.text = "Good! \nPress shoot button \nto shoot";
                tutorialSound2.audio.Play();
            }
            else
            {
                if (tutorialT < 1.0f)
                    tutorialT = tutorialT + 0.05f * UnityEngine.Time.deltaTime;
                else
                    tutorialT = 0;
                naytto_ilmoitus.pixelOffset = UnityEngine.Vector2.Lerp(tutorialFrom, tutorialTo, tutorialT);
                naytto_ilmoitus.fontSize = (int)(((20 * UnityEngine.Screen.width) / 480) - (tutorialT * 10 * UnityEngine.Screen.width) / 480);
            }
        }
        if (tutorialPhase == "shootTest")
        {
            // shoot is 1 here after a Space press, a tap on the shoot button, or an automatic
            // repeat from getInput.
            if (shoot == 1)
            {
                tutorialPhase = "shoot";
                naytto_ilmoitus.text = "Good job! \nNow drive forward and shoot \nobstacles to get coins.\n Your device acts as the steering wheel.";
                UnityEngine.Vector2 keskikohta = naytto_ilmoitus.pixelOffset;
                keskikohta.x = UnityEngine.Screen.width / 2;
                keskikohta.y = UnityEngine.Screen.height / 2;
                naytto_ilmoitus.pixelOffset = keskikohta;
                naytto_ilmoitus.fontSize = (20 * UnityEngine.Screen.width) / 480;
                tutorialCoins = 0;
                tutorialFrom = naytto_ilmoitus.pixelOffset;
                tutorialTo = new UnityEngine.Vector2(UnityEngine.Screen.width / 2, UnityEngine.Screen.height - UnityEngine.Screen.height * 0.1f);
                tutorialT = 0;
                tutorialSound2.audio.Play();
            }
            else
            {
                if (tutorialT < 1.0f)
                    tutorialT = tutorialT + 0.05f * UnityEngine.Time.deltaTime;
                else
                    tutorialT = 0;
                naytto_ilmoitus.pixelOffset = UnityEngine.Vector2.Lerp(tutorialFrom, tutorialTo, tutorialT);
                naytto_ilmoitus.fontSize = (int)(((20 * UnityEngine.Screen.width) / 480) - (tutorialT * 10 * UnityEngine.Screen.width) / 480);
            }
        }
        if (tutorialPhase == "shoot")
        {
            // More than 100 tutorial coins are needed; seven crates at 15 points each give 105.
            if (tutorialCoins > 100)
            {
                tutorialSound2.audio.Play();
                tutorialPhase = "buy";
                tutorialBuy = false;
                naytto_ilmoitus.text = "Great! \nNow find drive in gun shop \n and buy some ammo.\n Your device acts as the steering wheel.";
                UnityEngine.Vector2 keskikohta = naytto_ilmoitus.pixelOffset;
                keskikohta.x = UnityEngine.Screen.width / 2;
                keskikohta.y = UnityEngine.Screen.height / 2;
                naytto_ilmoitus.pixelOffset = keskikohta;
                naytto_ilmoitus.fontSize = (20 * UnityEngine.Screen.width) / 480;
                tutorialFrom = naytto_ilmoitus.pixelOffset;
                tutorialTo = new UnityEngine.Vector2(UnityEngine.Screen.width / 2, UnityEngine.Screen.height - UnityEngine.Screen.height * 0.15f);
                tutorialT = 0;
            }
            else
            {
                // In the "shoot" and "buy" steps tutorialT is not wrapped, so the hint stays at
                // its target once the slide ends.
                if (tutorialT < 1.0f)
                    tutorialT = tutorialT + 0.05f * UnityEngine.Time.deltaTime;
                naytto_ilmoitus.pixelOffset = UnityEngine.Vector2.Lerp(tutorialFrom, tutorialTo, tutorialT);
                naytto_ilmoitus.fontSize = (int)(((20 * UnityEngine.Screen.width) / 480) - (tutorialT * 10 * UnityEngine.Screen.width) / 480);
            }
        }
        if (tutorialPhase == "buy")
        {
            if (tutorialBuy)
            {
                // The academy flag is saved as soon as the purchase is seen.
                UnityEngine.PlayerPrefs.SetInt("academy", 1);
                UnityEngine.PlayerPrefs.Save();
                tutorialPhase = "end";
                naytto_ilmoitus.text = "Congratulations! \nYou have now completed the academy!\n Now press pause to \nenter the menu.";
                UnityEngine.Vector2 keskikohta = naytto_ilmoitus.pixelOffset;
                keskikohta.x = UnityEngine.Screen.width / 2;
                keskikohta.y = UnityEngine.Screen.height / 2;
                naytto_ilmoitus.pixelOffset = keskikohta;
                naytto_ilmoitus.fontSize = (20 * UnityEngine.Screen.width) / 480;
                tutorialTime = 0;
                tutorialFrom = naytto_ilmoitus.pixelOffset;
                tutorialTo = naytto_exit.pixelInset.center;
                tutorialT = 0;
                tutorialSound1.audio.Play();
            }
            else
            {
                if (tutorialT < 1.0f)
                    tutorialT = tutorialT + 0.05f * UnityEngine.Time.deltaTime;
                naytto_ilmoitus.pixelOffset = UnityEngine.Vector2.Lerp(tutorialFrom, tutorialTo, tutorialT);
                naytto_ilmoitus.fontSize = (int)(((20 * UnityEngine.Screen.width) / 480) - (tutorialT * 10 * UnityEngine.Screen.width) / 480);
            }
        }
        if (tutorialPhase == "end")
        {
            if (tutorialT < 1.0f)
                tutorialT = tutorialT + 0.05f * UnityEngine.Time.deltaTime;
            else
                tutorialT = 0;
            naytto_ilmoitus.pixelOffset = UnityEngine.Vector2.Lerp(tutorialFrom, tutorialTo, tutorialT);
            naytto_ilmoitus.fontSize = (int)(((20 * UnityEngine.Screen.width) / 480) - (tutorialT * 10 * UnityEngine.Screen.width) / 480);
        }
    }

    public virtual void getInput()
    {
        // Keyboard axes: Vertical is split into v (forward part, 0..1) and b (backward part,
        // 0..1). linVel is speed along the car's forward axis and is negative when rolling
        // backward.
        float h = UnityEngine.Mathf.Clamp(UnityEngine.Input.GetAxis("Horizontal"), -1, 1);
        float v = UnityEngine.Mathf.Clamp(UnityEngine.Input.GetAxis("Vertical"), 0, 1);
        float b = UnityEngine.Mathf.Clamp(UnityEngine.Input.GetAxis("Vertical"), -1, 0) * -1;
        float hb = 0;
        float linVel = UnityEngine.Vector3.Dot(Car.rigidbody.velocity, Car.transform.forward);
        float gas = 0;
        float brake = 0;
        // A Space press requests a shot for any weapon; holding Space repeats only for ase 1 and
        // 2, once each time aseAika exceeds 0.1 s.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Space))
            shoot = 1;
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.Space))
        {
            if (ase == 1 || ase == 2)
            {
                if (aseAika > 0.1f)
                {
                    shoot = 1;
                    aseAika = 0;
                }
                else
                {
                    aseAika += UnityEngine.Time.deltaTime;
                }
            }
        }
        if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.B))
            hb = 1.0f;
        else
            hb = 0;
        // Q selects the next index. Outside Demo it skips unowned weapons and wraps to 0: with
        // aseet {T,T,F,T,F}, ase 1 goes to 3 and ase 3 goes to 0. In Demo every index is tried in
        // turn.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Q))
        {
            int seuraava = this.ase + 1;
            if (episode != "Demo")
            {
                while (seuraava < aseet.Length && aseet[seuraava] == false)
                    seuraava = seuraava + 1;
            }
            if (seuraava >= aseet.Length)
                seuraava = 0;
            asetaAse(seuraava);
        }
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Return))
            pysaytaAuto();
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.O))
            PauseIkkuna();
        // These keys work even while a window is open. Escape with a window open resumes audio and
        // time, then acts on escKomento; with none open it saves points and goes to the store flow
        // with "menu".
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            if (ikkunaAuki)
            {
                ikkunaAuki = false;
                UnityEngine.AudioListener.pause = false;
                UnityEngine.Time.timeScale = 1.0f;
                if (escKomento == "reload")
                    UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevel);
                else if (escKomento == "menu")
                    UnityEngine.Application.LoadLevel(0);
                else
                {
                    UnityEngine.Object.Destroy(ikkuna);
                    ikkuna = null;
                }
                escKomento = "";
            }
            else
            {
                TalletaPisteet();
                myymalaan("menu");
            }
        // Touch buttons and gear selection run only with no window open; otherwise gas and brake
        // stay 0 and only keyboard steer and handbrake reach Car.
        if (!ikkunaAuki)
        {
            UnityEngine.Touch[] kosketukset = UnityEngine.Input.touches;
            for (int i = 0; i < kosketukset.Length; i++)
            {
                UnityEngine.Touch kosketus = kosketukset[i];
                // Buttons that act once per tap: reload stops the car, exit pauses, gun cycles
                // weapons by the same rule as Q, and shoot requests a shot.
                if (kosketus.phase == UnityEngine.TouchPhase.Began)
                {
                    if (naytto_reload.HitTest(kosketus.position))
                        pysaytaAuto();
                    if (naytto_exit.HitTest(kosketus.position))
                        PauseIkkuna();
                    if (naytto_gun.HitTest(kosketus.position))
                    {
                        int seuraava = this.ase + 1;
                        if (episode != "Demo")
                        {
                            while (seuraava < aseet.Length && aseet[seuraava] == false)
                                seuraava = seuraava + 1;
                        }
                        if (seuraava >= aseet.Length)
                            seuraava = 0;
                        asetaAse(seuraava);
                    }
                    if (naytto_shoot.HitTest(kosketus.position))
                        shoot = 1;
                }
                // Held pedals: one touch can set only gas or brake, with kaasu checked first;
                // holding shoot repeats for ase 1 and 2 on the same 0.1 s timer.
                if (kosketus.phase == UnityEngine.TouchPhase.Began || kosketus.phase == UnityEngine.TouchPhase.Stationary || kosketus.phase == UnityEngine.TouchPhase.Moved)
                {
                    if (naytto_kaasu.HitTest(kosketus.position))
                    {
                        verti = 1;
                        v = 1;
                    }
                    else if (naytto_jarru.HitTest(kosketus.position))
                    {
                        verti = -1;
                        b = 1;
                    }
                    if (ase == 1 || ase == 2)
                    {
                        if (naytto_shoot.HitTest(kosketus.position))
                        {
                            if (aseAika > 0.1f)
                            {
                                shoot = 1;
                                aseAika = 0;
                            }
                            else
                            {
                                aseAika += UnityEngine.Time.deltaTime;
                            }
                        }
                    }
                }
                // Touches are handled in array order, and an Ended touch sets verti, v and b to 0.
                if (kosketus.phase == UnityEngine.TouchPhase.Ended)
                {
                    verti = 0;
                    v = 0;
                    b = 0;
                }
            }
            // Moving forward faster than 0.2 selects gear 1 with v as throttle and b as brake.
            // Otherwise a brake above 0.2 selects reverse with b as throttle: stopped with b = 1
            // gives gear -1, gas 1, brake 0. Otherwise v above 0.2 with b at 0 drives forward.
            float tolerance = 0.2f;
            if (linVel > tolerance) {
                Car.gearInput = 1;
                gas = v;
                brake = b;
            }
            else if ((linVel <= tolerance) && (b > tolerance) ) {
                Car.gearInput = -1;
                gas = b;
                brake = 0;
            }
            else if ((v > tolerance) && (b <= 0))
            {
                Car.gearInput = 1;
                gas = v;
                brake = 0;
            }
            else if (v > tolerance)
            {
                Car.gearInput = 1;
            }
            else if (b > tolerance)
            {
                Car.gearInput = -1;
            }
            else
            {
                Car.gearInput = 0;
            }
            // The steering gain shrinks with speed. With sdelta 1, a tilt of 0.2 gives 0.2*90*1.1
            // = 19.8 degrees (h 0.792) at rest, but only 4.8 degrees (h 0.192) at speed 20. A tilt
            // reading of exactly 0 keeps the keyboard h.
            smuutos = sdelta / (0.25f * speed + 1) + 0.1f;
            if (UnityEngine.Input.acceleration.x != 0)
            {
                curSteer = UnityEngine.Input.acceleration.x * 90 * smuutos;
                if (curSteer > maxSteer)
                    curSteer = maxSteer;
                else if (curSteer < minSteer)
                    curSteer = minSteer;
                h = curSteer / maxSteer;
            }
            // Any throttle restarts the engine sound, re-enabling its source if a damage stage
            // turned it off.
            if (gas != 0)
            { 
                if (!gameObject.audio.isPlaying)
                {
                    if (!gameObject.audio.enabled)
                        gameObject.audio.enabled = true;
                    gameObject.audio.Play();
                }
            }
        }
        // Once wrecked, steering is no longer passed on, the brakes are held and any shot request
        // is cancelled.
        if (hajonnut == false)
        {
            Car.steerInput = h;
            Car.motorInput = gas;
            Car.brakeInput = brake;
            Car.handbrakeInput = hb;
        }
        else
        {
            Car.brakeInput = 1;
            Car.handbrakeInput = 1;
            Car.motorInput = 0;
            shoot = 0;
        }
    }

    public virtual void Update()
    {
        // After sammuta, each frame only stops the engine sound and skips all other work.
        if (sammutettu)
        {
            gameObject.audio.Stop();
        }
        else
        {
            // Unless a pause window is open, a paused or quiet AudioListener is unpaused and faded
            // in over 2.5 s of apuAika (1 s gives volume 0.4). apuAika is reset only in Start, so
            // once it passes 2.5 s later fades jump straight to 1.
            if (pause && ikkunaAuki)
            {
            }
            else if (UnityEngine.AudioListener.pause || UnityEngine.AudioListener.volume < 1)
            {
                UnityEngine.AudioListener.pause = false;
                apuAika = apuAika + UnityEngine.Time.deltaTime;
                if (apuAika <= 2.5f)
                    UnityEngine.AudioListener.volume = apuAika / 2.5f;
                else
                    UnityEngine.AudioListener.volume = 1;
            }
            // The HUD is toggled only when its state disagrees with the window state.
            if (ikkunaAuki == guiEnabled)
                GuiControlsEnable(!ikkunaAuki);
            if (ajastinKay)
                ajastinAika = ajastinAika + UnityEngine.Time.deltaTime;
            if (collCam != null && collCam.active)
            {
                if (collTop.active)
                    UnityEngine.Physics.IgnoreCollision(collTop, collCam, true);
                if (collBase.active)
                    UnityEngine.Physics.IgnoreCollision(collBase, collCam, true);
                UnityEngine.Physics.IgnoreCollision(collFL, collCam, true);
                UnityEngine.Physics.IgnoreCollision(collFR, collCam, true);
                UnityEngine.Physics.IgnoreCollision(collRL, collCam, true);
                UnityEngine.Physics.IgnoreCollision(collRR, collCam, true);
            }
            if (collDam != null && collDam.active)
            {
                if (collTop.active)
                    UnityEngine.Physics.IgnoreCollision(collTop, collDam, true);
                if (collBase.active)
                    UnityEngine.Physics.IgnoreCollision(collBase, collDam, true);
                UnityEngine.Physics.IgnoreCollision(collFL, collDam, true);
                UnityEngine.Physics.IgnoreCollision(collFR, collDam, true);
                UnityEngine.Physics.IgnoreCollision(collRL, collDam, true);
                UnityEngine.Physics.IgnoreCollision(collRR, collDam, true);
            }
            // Below the water surface, drag rises to 0.85 and splash speed is speed / 2 capped at
            // 3.5, with volume speed / 10 capped at 1. At speed 5 that gives 2.5 and 0.5; at 10 or
            // more it gives 3.5 and 1. Above the surface, drag returns to 0.
            speed = gameObject.rigidbody.velocity.magnitude;
            if (vedessa)
            {
                if (transform.position.y < vedenPinta)
                {
                    gameObject.rigidbody.drag = 0.85f;
                    vesiRoiske1.startSpeed = speed / 2;
                    if (vesiRoiske1.startSpeed > 3.5f)
                        vesiRoiske1.startSpeed = 3.5f;
                    vesiRoiske2.startSpeed = speed / 2;
                    if (vesiRoiske2.startSpeed > 3.5f)
                        vesiRoiske2.startSpeed = 3.5f;
                    vesiSound.volume = speed / 10;
                    if (vesiSound.volume > 1)
                        vesiSound.volume = 1;

                    if (!vesiRoiske1.isPlaying)
                    {
                        vesiRoiske1.Play();
                        vesiSound.Play();
                    }
                    if (!vesiRoiske2.isPlaying)
                        vesiRoiske2.Play();
                }
                else
                {
                    gameObject.rigidbody.drag = 0;
                    if (vesiRoiske1.isPlaying)
                    {
                        vesiRoiske1.Stop();
                        vesiSound.Stop();
                    }
                    if (vesiRoiske2.isPlaying)
                        vesiRoiske2.Stop();
                }
            }
            // Both input flags are cleared before input is read, so a shot request lasts only the
            // frame it was made in.
            verti = 0;
            shoot = 0;
            if (tutorial)
                getInputTut();
            else
                getInput();
            if (shoot == 1)
            {
                // Ammo is taken before the effect plays, and a count of -1 is never decremented.
                if (ammukset[ase] > 0 || ammukset[ase] == -1)
                {
                    if (ammukset[ase] != -1)
                        ammukset[ase] = ammukset[ase] - 1;
                    // Indices 0 to 2 emit one particle from gun2 with different sounds, 3 emits
                    // eight from gun_shotgun, and any other index launches an ammus instance.
                    if (ase == 0)
                    {
                        gun2.Emit(1);
                        aanilahde_pistooli.audio.Play();
                    }
                    else if (ase == 1)
                    {
                        gun2.Emit(1);
                        aanilahde_tommy.audio.Play();
                    }
                    else if (ase == 2)
                    {
                        gun2.Emit(1);
                        aaniLahde.audio.Play();
                    }
                    else if (ase == 3)
                    {
                        gun_shotgun.Emit(8);
                        aanilahde_shotgun.audio.Play();
                    }
                    else
                    {
                        // The projectile is parented to the car only to place it at local (0, 3.4,
                        // -1.58) tilted -40 degrees. It gets an impulse of 600 along its own
                        // forward axis, then is unparented and given the car's velocity as a
                        // velocity change.
                        UnityEngine.GameObject am = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(ammus, transform.position, UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(0, 0, 0)));
                        am.transform.parent = transform;
                        UnityEngine.Vector3 v6 = am.transform.localPosition;
                        v6.y = 3.4f;
                        am.transform.localPosition = v6;
                        UnityEngine.Vector3 v5 = am.transform.localPosition;
                        v5.z = -1.58f;
                        am.transform.localPosition = v5;
                        am.transform.localRotation = UnityEngine.Quaternion.Euler(new UnityEngine.Vector3(-40, 0, 0));
                        if (collCam != null)
                            UnityEngine.Physics.IgnoreCollision(am.collider, collCam, true);
                        am.rigidbody.AddRelativeForce(0, 0, 600, UnityEngine.ForceMode.Impulse);
                        am.transform.parent = null;
                        am.rigidbody.AddForce(rigidbody.velocity, UnityEngine.ForceMode.VelocityChange);
                        aanilahde_mortar.audio.Play();
                    }
                }
                else
                    vaihdaAse();
            }
            // Pitch by rear wheel rpm: 150 gives (200+150)/200 = 1.75, 300 gives 1.3, 450 gives
            // 2.05, 600 drops back to 1.3, and 900 or more gives 1.5.
            rpm = UnityEngine.Mathf.Abs((wheelRL.rpm + wheelRR.rpm) / 2);
            if (rpm >= 0 && rpm < 300)
            {
                aanikerroin = (200 + rpm)/200;
            }
            else if (rpm >= 300 && rpm < 600)
            {
                aanikerroin = 1.3f + ((rpm - 300) / 200);
            }
            else if (rpm >= 600 && rpm < 900)
            {
                aanikerroin = 1.3f + ((rpm - 600) / 200);
            }
            else
                aanikerroin = 1.5f;
            gameObject.audio.pitch = aanikerroin;
            if (naytto_nopeus != null && script != null)
            {
                string r = "";
                r = r + ("Nopeus: " + UnityEngine.Mathf.Floor(speed));
                r = r + " Damage level=" + System.Convert.ToString(damage);
                r = r + " seq=" + System.Convert.ToString(script.seqInd);
                r = r + " lkm=" + System.Convert.ToString(script.lkmInd);
                r = r + " seed=" + System.Convert.ToString(script.seed);
                naytto_nopeus.text = r;
            }
            // Normal episodes redraw "episode current/total" only when gameCurr changes; Demo
            // shows the running timer every frame and Tutorial shows its name.
            if (naytto_matka != null && script != null)
            {
                if (episode != "Demo" && episode != "Tutorial")
                {
                    if (gameCurr != ed_gameCurr)
                    {
                        naytto_matka.text = episode + " " + gameCurr + "/" + gameLkm;
                        ed_gameCurr = gameCurr;
                    }
                }
                else if (episode == "Demo")
                {
                    naytto_matka.text = "Time:" + ajastinAika.ToString("F2");
                }
                else
                    naytto_matka.text = episode;
            }
            if (pisteet != ed_pisteet)
            {
                if (naytto_pisteet != null)
                    naytto_pisteet.text = System.Convert.ToString(pisteet);
                ed_pisteet = pisteet;
            }
            // Ammo text is empty for the unlimited count -1.
            if (ammukset[ase] != ed_ammukset)
            {
                if (ammukset[ase] >= 0)
                    naytto_ammukset.text = System.Convert.ToString(ammukset[ase]);
                else
                    naytto_ammukset.text = "";
                ed_ammukset = ammukset[ase];
            }
            // While airborne, the first wheel found touching the ground with positive force ends
            // the flag and plays a landing sound at sqrt(force) / 10, so a force of 10000 gives 10
            // and the medium sound. While grounded, the flag is set when none of the four wheels
            // reports a hit.
            UnityEngine.WheelHit hit = new UnityEngine.WheelHit();
            if (kaikkiIlmassa)
            {
                if (wheelFL.GetGroundHit(out hit) && hit.force > 0)
                    kaikkiIlmassa = false;
                else if (wheelFR.GetGroundHit(out hit) && hit.force > 0)
                    kaikkiIlmassa = false;
                else if (wheelRL.GetGroundHit(out hit) && hit.force > 0)
                    kaikkiIlmassa = false;
                else if (wheelRR.GetGroundHit(out hit) && hit.force > 0)
                    kaikkiIlmassa = false;
                if (kaikkiIlmassa == false)
                    tormaysAani(UnityEngine.Mathf.Sqrt(hit.force) / 10, false);
            }
            else
            {
                if (wheelFL.GetGroundHit(out hit) == false && wheelFR.GetGroundHit(out hit) == false && wheelRL.GetGroundHit(out hit) == false && wheelRR.GetGroundHit(out hit) == false)
                    kaikkiIlmassa = true;
            }
            // Decay can take damage slightly below 0; Ceil still maps that to phase 0.
            if (damage > 0 && damage < 100)
                damage = damage - (UnityEngine.Time.deltaTime * 2);
            // Bar position is damage * width / 100 - width: at width 100 and damage 50 it sits at
            // x -50, half on screen, and at damage 100 it reaches x 0.
            UnityEngine.Rect ins = naytto_carDamage.pixelInset;
            ins.x = (damage * naytto_carDamage.pixelInset.width) / 100 - naytto_carDamage.pixelInset.width;
            naytto_carDamage.pixelInset = ins;
            // Stage mapping: 0 gives 0, 0.1 to 20 gives 1, 20.1 to 40 gives 2, and 80.1 to 100
            // gives 5. Stages above 5 need damage over 100, which only damageSet can produce.
            phase = (int)UnityEngine.Mathf.Ceil((damage) / 20.0f);
            if (phase != prev_phase)
            {
                prev_phase = phase;
                // Returning to stage 0 plays the bell. Stages 1 to 3 show no smoke, 4 turns on
                // savuMustempi, 5 adds white smoke and fire, and anything higher cuts maxTorque to
                // 0 and disables the engine sound.
                if (phase == 0)
                {
                    maxTorque = 500;
                    savuValkoinen.active = false;
                    savuMusta.active = false;
                    savuMustempi.active = false;
                    savuTuli.active = false;
                    savuTuli_loppu.active = false;
                    gameObject.audio.enabled = true;
                    aanilahdeBell.volume = yhteisalue.fx_volume;
                    aanilahdeBell.Play();
                }
                else if (phase == 1)
                {
                    maxTorque = 500;
                    savuValkoinen.active = false;
                    savuMusta.active = false;
                    savuMustempi.active = false;
                    savuTuli.active = false;
                    savuTuli_loppu.active = false;
                    gameObject.audio.enabled = true;
                }
                else if (phase == 2)
                {
                    maxTorque = 500;
                    savuValkoinen.active = false;
                    savuMusta.active = false;
                    savuMustempi.active = false;
                    savuTuli.active = false;
                    savuTuli_loppu.active = false;
                    gameObject.audio.enabled = true;
                }
                else if (phase == 3)
                {
                    maxTorque = 500;
                    savuValkoinen.active = false;
                    savuMustempi.active = false;
                    savuTuli.active = false;
                    savuMusta.active = false;
                    savuTuli_loppu.active = false;
                    gameObject.audio.enabled = true;
                }
                else if (phase == 4)
                {
                    maxTorque = 500;
                    savuValkoinen.active = false;
                    savuMusta.active = false;
                    savuTuli.active = false;
                    savuMustempi.active = true;
                    savuTuli_loppu.active = false;
                    gameObject.audio.enabled = true;
                }
                else if (phase == 5)
                {
                    maxTorque = 500;
                    savuMusta.active = false;
                    savuValkoinen.active = true;
                    savuMustempi.active = true;
                    savuTuli.active = true;
                    savuTuli_loppu.active = false;
                    gameObject.audio.enabled = true;
                }
                else
                {
                    maxTorque = 0;
                    savuValkoinen.active = true;
                    savuMusta.active = true;
                    savuMustempi.active = true;
                    savuTuli.active = true;
                    gameObject.audio.pitch = 0.6f;
                    gameObject.audio.enabled = false;
                }
            }
            // The first wrecked frame swaps in the broken body, dents it, hides the front pieces
            // and attaches the final fire 2 units up; the null rajahdys keeps this from repeating.
            if (damage >= 100)
            {
                if (rajahdys != null)
                {
                    UnityEngine.GameObject uusiRajahdys = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(rajahdys, transform.position, transform.rotation);
                    uusiRajahdys.audio.volume = yhteisalue.fx_volume;
                    uusiRajahdys.audio.Play();
                    rajahdys = null;
                    if (runkoHajonnut != null)
                    {
                        runko.active = false;
                        runkoHajonnut.active = true;
                        UnityEngine.Vector3 aa = transform.position;
                        aa.y = aa.y + 1;
                        DeformMeshAutoHajosi(aa, new UnityEngine.Vector3(0, 50, 0), runkoHajonnut);
                        runkoEtuHajonnut.active = false;
                        runkoEtuHajonnut2.active = false;
                        runkoEtuHajonnut3.active = false;
                        runkoEtuHajonnut4.active = false;
                        savuTuli_loppu = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(savuTuli_loppu, transform.position, transform.rotation);
                        savuTuli_loppu.transform.parent = transform;
                        UnityEngine.Vector3 tulenPaikka = savuTuli_loppu.transform.position;
                        tulenPaikka.y = transform.position.y + 2;
                        savuTuli_loppu.transform.position = tulenPaikka;
                    }
                }
                // Every wrecked frame keeps the engine silent and advances aika. After 0.05 s the
                // doors and rear pieces appear.
                gameObject.audio.enabled = false;
                hajonnut = true;
                aika = aika + UnityEngine.Time.deltaTime;
                if (runkoHajonnutOvi1 != null && runkoHajonnutOvi2 != null)
                {
                    if ((aika > 0.05f && runkoHajonnutOvi1.active == false) && runkoHajonnutOvi2.active == false)
                    {
                        runkoHajonnutOvi1.active = true;
                        runkoHajonnutOvi2.active = true;
                        runkoHajonnutOvi3.active = true;
                        runkoHajonnutOvi4.active = true;
                    }
                    if ((aika > 0.05f && runkoHajonnutTaka1.active == false) && runkoHajonnutTaka2.active == false)
                    {
                        runkoHajonnutTaka1.active = true;
                        runkoHajonnutTaka2.active = true;
                    }
                }
                // After 3 s with no window open, points are saved and the store flow starts with
                // "reload". That either reloads the level or opens a window that sets ikkunaAuki,
                // so this runs once.
                if (aika>3 && ikkunaAuki==false)
                {
                    TalletaPisteet();
                    myymalaan("reload");
                }
            }
        }
    }

    /// <summary>
    /// Dents the mesh of g in its local space. Each vertex within 2.5 of the point moves along the
    /// force, capped to length 2.5 and scaled by (2.5 - dist) / 2.5, plus up to 0.5 of random
    /// jitter. With force (0,50,0) and no rotation, a vertex 1 away rises by 1.5 before jitter.
    /// </summary>
    public virtual void DeformMeshAutoHajosi(UnityEngine.Vector3 point, UnityEngine.Vector3 force, UnityEngine.GameObject g)
    {
        UnityEngine.Transform tf = null;
        float radius;
        radius = 2.5f;
        float jitter;
        jitter = 0.5f;
        float maxForce;
        maxForce = 2.5f;
        UnityEngine.MeshFilter meshFilter = null;
        UnityEngine.Mesh mesh = null;
        meshFilter = (UnityEngine.MeshFilter)g.GetComponent("MeshFilter");
        if (meshFilter == null)
            return;
        mesh = meshFilter.mesh;
        if (mesh == null)
            return;
        UnityEngine.Vector3[] vertices;
        vertices = mesh.vertices;
        tf = meshFilter.transform;
        UnityEngine.Vector3 rp = tf.InverseTransformPoint(point);
        UnityEngine.Vector3 rf = tf.InverseTransformDirection(force);
        if (rf.magnitude > maxForce)
            rf = rf.normalized * maxForce;
        int i;
        for (i = 0; i < vertices.Length; i++)
        {
            float dist = (rp - vertices[i]).magnitude;
            if (dist < radius)
                vertices[i] = vertices[i] + ((rf * (radius - dist) / radius) + UnityEngine.Random.onUnitSphere * jitter);
        }
        mesh.vertices = vertices;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
    }

    /// <summary>
    /// Shows a copy of the given texture at the bottom edge, with x at screen centre minus 128, and
    /// destroys it after 3 seconds.
    /// </summary>
    public virtual void naytaIlmoitus(UnityEngine.GUITexture ilmoitus)
    {
        UnityEngine.GUITexture uusiIlmoitus = null;
        uusiIlmoitus = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(ilmoitus, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
        uusiIlmoitus.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
        UnityEngine.Rect ins = uusiIlmoitus.pixelInset;
        ins.x = UnityEngine.Screen.width / 2f - 128;
        uusiIlmoitus.pixelInset = ins;
        UnityEngine.Rect ins2 = uusiIlmoitus.pixelInset;
        ins2.y = 0;
        uusiIlmoitus.pixelInset = ins2;
        UnityEngine.Object.Destroy(uusiIlmoitus.gameObject, 3);
    }

    /// <summary>
    /// In normal episodes only: rings the bell, shows the saved notice and asks the road script to
    /// save its state.
    /// </summary>
    public virtual void TalletaTilanne()
    {
        if (episode != "Demo" && episode != "Tutorial")
        {
            aanilahdeBell.volume = yhteisalue.fx_volume;
            aanilahdeBell.Play();
            naytaIlmoitus(naytto_gameSaved);
            if (script != null)
                script.TalletaTila();
        }
    }
    
    /// <summary>
    /// Delegates to the road script except in Demo and Tutorial, or when no road script was found.
    /// </summary>
    public virtual void TalletaPisteet()
    {
        UnityEngine.Debug.Log("liikutaAutosIxberel TalletaPisteet episode = " + episode + " tutorial=" + tutorial);
        if (episode != "Demo" && episode != "Tutorial" && script != null)
            script.TalletaPisteet();
    }

    /// <summary>
    /// Adds the change and clamps damage to 0..100, then plays an impact by the size of the change.
    /// A hit of 20 gives the big sound with debris, 8 the medium one with debris, and a repair of
    /// -100 resets runkoPhase and plays only the small sound.
    /// </summary>
    public virtual void damageUpdate(float f)
    {
        if (f <= -100)
            runkoPhase = 0;
        damage = damage + f;
        if (damage < 0)
            damage = 0;
        if (damage > 100)
            damage = 100;
        tormaysAani(f, true);
    }

    /// <summary>
    /// Ignored once damage has reached 100, so a wreck cannot be undone this way.
    /// </summary>
    public virtual void damageSet(float f)
    {
        if (damage < 100)
            damage = f;
    }

    public virtual void VesiOut()
    {
        vedessa = false;
    }

    /// <summary>
    /// Update starts the water effects only while the car is below the given surface height.
    /// </summary>
    public virtual void VesiIn(float pinta)
    {
        vedessa = true;
        vedenPinta = pinta;
    }

    /// <summary>
    /// Pauses the engine sound, broadcasts "hiljenna" to every GameObject and its children, and
    /// pauses each object's AudioSource directly.
    /// </summary>
    public virtual void asetaIkkunaAuki()
    {
        pause = true;
        ikkunaAuki = true;
        gameObject.audio.Pause();
        UnityEngine.GameObject[] objects = UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.GameObject)) as UnityEngine.GameObject[];
        int i;
        for (i = 0; i < objects.Length; i++)
        {
            UnityEngine.GameObject kohde = objects[i];
            kohde.BroadcastMessage("hiljenna", 0f, UnityEngine.SendMessageOptions.DontRequireReceiver);
            bool onAani = kohde.audio != null;
            if (onAani)
                kohde.audio.Pause();
        }
    }

    /// <summary>
    /// Resumes the engine sound; other sounds resume only through receivers of the "palautaAanet"
    /// broadcast.
    /// </summary>
    public virtual void asetaIkkunaKiinni()
    {
        pause = false;
        ikkunaAuki = false;
        gameObject.audio.Play();
        UnityEngine.GameObject[] objects = UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.GameObject)) as UnityEngine.GameObject[];
        int i;
        for (i = 0; i < objects.Length; i++)
        {
            UnityEngine.GameObject kohde = objects[i];
            kohde.BroadcastMessage("palautaAanet", 0f, UnityEngine.SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Starts the damage particle system if it exists and is not already playing.
    /// </summary>
    public virtual void damageVisuals()
    {
        if (damageCar == null)
            return;
        if (damageCar.particleSystem == null)
            return;
        if (!damageCar.particleSystem.isPlaying)
            damageCar.particleSystem.Play();
    }

    /// <summary>
    /// Caps gasoline at 100; there is no lower bound.
    /// </summary>
    public virtual void gasolineUpdate(float f)
    {
        gasoline = gasoline + f;
        if (gasoline > 100)
            gasoline = 100;
    }

    /// <summary>
    /// Current ammo counts are written to the same PlayerPrefs keys that paatteleAseet reads, then
    /// the shop window opens and receives the score through a "pisteet" message.
    /// </summary>
    public virtual void avaaOstosIkkuna()
    {
        ikkunaAuki = true;
        escKomento = "";
        UnityEngine.PlayerPrefs.SetInt("submachinegunBullets", ammukset[1]);
        UnityEngine.PlayerPrefs.SetInt("machinegunBullets", ammukset[2]);
        UnityEngine.PlayerPrefs.SetInt("shotgunBullets", ammukset[3]);
        UnityEngine.PlayerPrefs.SetInt("mortarBullets", ammukset[4]);
        UnityEngine.PlayerPrefs.Save();
        ikkuna = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(ostosIkkuna);
        ikkuna.SendMessage("pisteet", pisteet);
    }

    /// <summary>
    /// Like pysaytaAuto but on this GameObject: it stops all motion, levels pitch and roll, sets
    /// yaw to script.suuntaGas and applies no lift.
    /// </summary>
    public virtual void pysayta(float x)
    {
        gameObject.rigidbody.velocity = UnityEngine.Vector3.zero;
        gameObject.rigidbody.angularVelocity = UnityEngine.Vector3.zero;
        UnityEngine.Vector3 v3 = gameObject.transform.localEulerAngles;
        v3.x = 0;
        gameObject.transform.localEulerAngles = v3;
        UnityEngine.Vector3 v4 = gameObject.transform.localEulerAngles;
        v4.z = 0;
        gameObject.transform.localEulerAngles = v4;
        UnityEngine.Vector3 v5 = gameObject.transform.localEulerAngles;
        v5.y = script.suuntaGas;
        gameObject.transform.localEulerAngles = v5;
    }

    public virtual void sammuta()
    {
        gameObject.audio.Stop();
        sammutettu = true;
    }

    /// <summary>
    /// Maps the hit object's name to points, with both plain and "(Clone)" names listed for some;
    /// any name not listed is worth 10.
    /// </summary>
    public virtual void laskePisteet(string s)
    {
        if (s == "probe(Clone)")
            pisteetUpdate(30);
        else if (s == "probe")
            pisteetUpdate(30);
        else if (s == "enemy(Clone)")
            pisteetUpdate(50);
        else if (s == "gun TBS 001C_joined(Clone)")
            pisteetUpdate(50);
        else if (s == "gun TBS 001C_joined")
            pisteetUpdate(50);
        else if (s == "PA_Warrior(Clone)")
            pisteetUpdate(150);
        else if (s == "jet(Clone)")
            pisteetUpdate(150);
        else if (s == "PA_ArchfireTank(Clone)")
            pisteetUpdate(100);
        else if (s == "crate")
            pisteetUpdate(15);
        else
            pisteetUpdate(10);
    }

    /// <summary>
    /// Tutorial coins and the score rise by the same amount, and each call starts its own coin
    /// animation.
    /// </summary>
    public virtual void pisteetUpdate(int p)
    {
        if (tutorial)
        {
            tutorialCoins = tutorialCoins + p;
        }
        pisteet = pisteet + p;
        StartCoroutine("animoiCoins");
    }

    /// <summary>
    /// Over 40 frames the coin icon grows by 0.5 pixel per frame in width and height while moving
    /// down 0.5, for 10 pixels in total, then shrinks back. Overlapping runs add and remove equal
    /// amounts, so the icon returns to its size once all finish.
    /// </summary>
    public virtual System.Collections.IEnumerator animoiCoins()
    {
        int i = 0;
        while (i<40)
        {
            if (i < 20)
            {
                UnityEngine.Rect ins = naytto_coins.pixelInset;
                ins.height = naytto_coins.pixelInset.height + 0.5f;
                naytto_coins.pixelInset = ins;
                UnityEngine.Rect ins3 = naytto_coins.pixelInset;
                ins3.width = naytto_coins.pixelInset.width + 0.5f;
                naytto_coins.pixelInset = ins3;
                UnityEngine.Rect ins4 = naytto_coins.pixelInset;
                ins4.y = naytto_coins.pixelInset.y - 0.5f;
                naytto_coins.pixelInset = ins4;
            }
            else
            {
                UnityEngine.Rect ins5 = naytto_coins.pixelInset;
                ins5.height = naytto_coins.pixelInset.height - 0.5f;
                naytto_coins.pixelInset = ins5;
                UnityEngine.Rect ins6 = naytto_coins.pixelInset;
                ins6.width = naytto_coins.pixelInset.width - 0.5f;
                naytto_coins.pixelInset = ins6;
                UnityEngine.Rect ins7 = naytto_coins.pixelInset;
                ins7.y = naytto_coins.pixelInset.y + 0.5f;
                naytto_coins.pixelInset = ins7;
            }
            yield return null;
            i++;
        }
    }

    public virtual int pisteetHae()
    {
        return pisteet;
    }

    /// <summary>
    /// Checks in order: shotgun owned gives 4, machine gun owned gives 3, a score of 5000 or more
    /// gives 1, otherwise 0.
    /// </summary>
    public virtual int haeMaxAse()
    {
        if (aseet[3])
            return 4;
        else if (aseet[2])
            return 3;
        else if (pisteet >= 5000)
            return 1;
        else
            return 0;
    }

    /// <summary>
    /// Destroys the mounted weapon and the current gun icon and plays the reload sound. It then
    /// builds the model and icon for index a and places the icon above the right-hand pedal. An
    /// index outside 0..4 leaves both destroyed.
    /// </summary>
    public virtual void asetaAse(int a)
    {
        UnityEngine.Vector3 vector = new UnityEngine.Vector3(0, 0, 0);
        if (weapon!=null)
        {
            weapon.transform.parent = null;
            UnityEngine.Object.Destroy(weapon,0);
        }
        UnityEngine.Object.Destroy(naytto_gun.gameObject);
        aanilahde_lataus.volume = yhteisalue.fx_volume;
        aanilahde_lataus.Play();
        if (a == 0)
        {
            weapon = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(weapon1, vector, transform.rotation);
            ase = a;
            naytto_gun = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(naytto_pistol, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
            naytto_gun.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
            asetaKoko(naytto_gun);
            UnityEngine.Rect ins13 = naytto_gun.pixelInset;
            ins13.x = UnityEngine.Screen.width - naytto_gun.pixelInset.width;
            naytto_gun.pixelInset = ins13;
            UnityEngine.Rect ins14 = naytto_gun.pixelInset;
            ins14.y = naytto_kaasu.pixelInset.height * 1.5f;
            naytto_gun.pixelInset = ins14;
        }
        if (a == 1)
        {
            weapon = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(weapon2, vector, transform.rotation);
            naytto_gun = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(naytto_tommygun, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
            naytto_gun.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
            asetaKoko(naytto_gun);
            UnityEngine.Rect ins15 = naytto_gun.pixelInset;
            ins15.x = UnityEngine.Screen.width - naytto_gun.pixelInset.width;
            naytto_gun.pixelInset = ins15;
            UnityEngine.Rect ins16 = naytto_gun.pixelInset;
            ins16.y = naytto_kaasu.pixelInset.height * 1.5f;
            naytto_gun.pixelInset = ins16;
            ase = a;
        }
        if (a == 2)
        {
            weapon = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(weapon3, vector, transform.rotation);
            naytto_gun = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(naytto_machine, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
            naytto_gun.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
            asetaKoko(naytto_gun);
            UnityEngine.Rect ins17 = naytto_gun.pixelInset;
            ins17.x = UnityEngine.Screen.width - naytto_gun.pixelInset.width;
            naytto_gun.pixelInset = ins17;
            UnityEngine.Rect ins18 = naytto_gun.pixelInset;
            ins18.y = naytto_kaasu.pixelInset.height * 1.5f;
            naytto_gun.pixelInset = ins18;
            ase = a;
        }
        if (a == 3)
        {
            weapon = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(weapon4, vector, transform.rotation);
            naytto_gun = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(naytto_shotgun, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
            naytto_gun.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
            asetaKoko(naytto_gun);
            UnityEngine.Rect ins19 = naytto_gun.pixelInset;
            ins19.x = UnityEngine.Screen.width - naytto_gun.pixelInset.width;
            naytto_gun.pixelInset = ins19;
            UnityEngine.Rect ins20 = naytto_gun.pixelInset;
            ins20.y = naytto_kaasu.pixelInset.height * 1.5f;
            naytto_gun.pixelInset = ins20;
            ase = a;
        }
        if (a == 4)
        {
            weapon = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(weapon5, vector, transform.rotation);
            naytto_gun = (UnityEngine.GUITexture)UnityEngine.Object.Instantiate(naytto_mortar, new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.EulerAngles(0, 0, 0));
            naytto_gun.transform.localScale = new UnityEngine.Vector3(0, 0, 0);
            asetaKoko(naytto_gun);
            UnityEngine.Rect ins21 = naytto_gun.pixelInset;
            ins21.x = UnityEngine.Screen.width - naytto_gun.pixelInset.width;
            naytto_gun.pixelInset = ins21;
            UnityEngine.Rect ins22 = naytto_gun.pixelInset;
            ins22.y = naytto_kaasu.pixelInset.height * 1.5f;
            naytto_gun.pixelInset = ins22;
            ase = a;
        }
        // Ammo text is centred under the icon a quarter icon height below it: an icon at x 700,
        // width 100, y 120, height 80 puts it at (750, 100).
        UnityEngine.Vector2 paikka = naytto_ammukset.pixelOffset;
        paikka.x = naytto_gun.pixelInset.x + naytto_gun.pixelInset.width / 2;
        naytto_ammukset.pixelOffset = paikka;
        UnityEngine.Vector2 paikka2 = naytto_ammukset.pixelOffset;
        paikka2.y = naytto_gun.pixelInset.y - naytto_gun.pixelInset.height / 4;
        naytto_ammukset.pixelOffset = paikka2;
        // Weapons are parented to the car; index 4 sits further back at 1.5 scale, the others
        // above the front.
        if (weapon!=null)
        {
           weapon.transform.parent = transform;
           weapon.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
           if (a == 4)
           {
                weapon.transform.localPosition = new UnityEngine.Vector3(0,2.6f,-2.2f);
                weapon.transform.localScale = new UnityEngine.Vector3(1.5f, 1.5f, 1.5f);
           }
           else
                weapon.transform.localPosition = new UnityEngine.Vector3(0,2.88f,1.4f);
        }
    }

    public virtual int haeAse()
    {
        return ase;
    }

    /// <summary>
    /// Thresholds on v: above 15 the big sound, above 5 the medium one, otherwise the small one.
    /// Debris spawns only when sirpaleet is true and v is above 5, so landing impacts never spawn
    /// debris.
    /// </summary>
    public virtual void tormaysAani(float v, bool sirpaleet)
    {
        UnityEngine.GameObject sw = null;
        if (v > 15)
        {
            if (sirpaleet)
            {
                sw = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(tormays_rajahdys, transform.position, transform.rotation);
                if (sw.audio != null)
                    sw.audio.volume = yhteisalue.fx_volume;
            }
            aaniLahdeSuuri.volume = yhteisalue.fx_volume;
            aaniLahdeSuuri.Play();
        }
        else
        {
            if (v > 5)
            {
                aaniLahdeKeski.volume = yhteisalue.fx_volume;
                aaniLahdeKeski.Play();
                if (sirpaleet)
                {
                    sw = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(tormays_rajahdys, transform.position, transform.rotation);
                    if (sw.audio != null)
                        sw.audio.volume = yhteisalue.fx_volume;
                }
            }
            else
            {
                aaniLahdePieni.volume = yhteisalue.fx_volume;
                aaniLahdePieni.Play();
            }
        }
    }

    /// <summary>
    /// The other body's mass is taken relative to this car's and capped at 2, with a negative mass
    /// treated as 2, and the result is 0.1 * v * v * ratio capped at 40. Equal masses at v 10 give
    /// 10; a heavy body at v 20 gives 80, clamped to 40.
    /// </summary>
    public virtual float laskeTormayksenVaikuttavuus(float v, float m)
    {
        float res;
        res = 0;
        if (m < 0)
            res = 2.0f;
        else
        {
            res = m / gameObject.rigidbody.mass;
            if (res > 2.0f)
                res = 2.0f;
        }
        float r2;
        r2 = 0;
        r2 = 0.1f * v * v * res;
        if (r2 > 40)
            r2 = 40;
        return r2;
    }
}
