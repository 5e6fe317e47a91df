/*
 * Runs the main menu scene. It draws the immediate-mode GUI for training, episode level lists,
 * options and the store windows, animates the scene behind the menu, and keeps settings in
 * PlayerPrefs. Start must run first: it creates the shared Yhteisalue instance that the other
 * methods read through yleis, loads or seeds saved settings, and scales every layout rectangle
 * from a 480×320 reference layout to the screen. The integer selected is the screen state. OnGUI
 * draws the window for its value, button handlers change it, and Update uses it to choose between
 * touch scrolling and the background animation. While ikkunaAuki is set, OnGUI draws nothing and
 * Escape closes the spawned window object instead.
 */
using System;
using UnityEngine;

[Serializable]
public class menuSceneControl : MonoBehaviour
{
    public ParticleEmitter gun;
    public AudioClip aseAani;
    public AudioSource aaniLahde;
    public GameObject l1;
    public GameObject l2;
    public GameObject l3;
    public GameObject t1;
    public GameObject[] romut;
    public AudioSource taustamusa;
    /// <summary>
    /// Transform that Update moves forward along z while runing is set. It wraps back to z 0 once
    /// it passes 15000.
    /// </summary>
    public Transform m;
    /// <summary>
    /// Current z speed of m in units per second. Update adds 0.1 to it every frame, so it grows
    /// with the frame count rather than with time, and it resets to 20 on each wrap.
    /// </summary>
    public float k;
    public GameObject motherShip;
    public Font pieniF;
    public Font isoF;
    public Yhteisalue yleis;
    /// <summary>
    /// Screen state read by OnGUI and Update: 0 main menu, 1–3 episode level lists, 5 options, 6
    /// loading notice, 8 notice with OK, 9 training list, 10 store. Update scrolls state 7
    /// vertically.
    /// </summary>
    public int selected;
    public GUISkin skin;
    public GUISkin optSkin;
    /// <summary>
    /// Scroll offset of the level list. XPos sets it when an episode opens, and touch momentum in
    /// Update moves it.
    /// </summary>
    public Vector2 scrollPosition = Vector2.zero;
    /// <summary>
    /// Start replaces this with 1320 reference units scaled by kw. XPos returns it for columns
    /// beyond the ninth.
    /// </summary>
    public float maxScrollX = 2300f;
    public int seq;
    public int lkm;
    /// <summary>
    /// Highest unlocked level for the open list, read from PlayerPrefs when an episode or training
    /// opens. tasoValinta makes buttons of levels up to this value.
    /// </summary>
    public int luettuTaso;
    /// <summary>
    /// Horizontal and vertical scale factors of the screen against the 480×320 reference layout.
    /// Start sets them before it scales any rectangle.
    /// </summary>
    public float kw;
    public float kh;
    public float w;
    public float h;
    public Texture iconStoreUnlimited;
    public Texture iconStoreAmmo;
    public GameObject ostosIkkuna;
    /// <summary>
    /// True while a window object spawned from the main menu is open. OnGUI then draws nothing, and
    /// Escape destroys ikkuna.
    /// </summary>
    public bool ikkunaAuki;
    public string escKomento;
    public GameObject ikkuna;
    public GameObject ajastinIkkuna;
    public GUITexture naytto_shotgun;
    public GUITexture naytto_tommygun;
    public GUITexture naytto_machine;
    public GUITexture naytto_mortar;
    public Texture[] textures;
    public string[] nimet;
    public string[] productIdentifiers;
    public Rect rectOtsi;
    public Rect rectOpt;
    public Rect rectStoreUnlimited;
    public Rect rectStoreAmmo;
    public Rect rectDemo;
    public Rect rectE1;
    public Rect rectE2;
    public Rect rectE3;
    public Rect rectExit;
    public Rect rectDiff;
    public Rect rectGraph;
    public Rect rectFPS;
    public Rect rectTree;
    public Rect rectShader;
    public Rect rectShadow;
    public Rect rectLabel1;
    public Rect rectLabel2;
    public Rect rectLabel3;
    public Rect rectLabel4;
    public Rect rectLabel5;
    public Rect rectFX;
    public Rect rectMusic;
    public Rect rectObstacles;
    public GUIStyle style;
    public GUIStyle style2;
    public GUIStyle styleButton;
    public GUIStyle stylePrice;
    public GUIStyle styleLabel;
    /// <summary>
    /// Touch scroll speed in scroll units per frame. Update clamps it to ±60 and decays it toward
    /// zero.
    /// </summary>
    public float vierNop;
    public string ikkunaText;
    /// <summary>
    /// Countdown to the next emitter shot, reset each time to a random 0.5–2 s.
    /// </summary>
    private float aika;
    /// <summary>
    /// Countdown to the next background spawn. It starts at 0, so the first spawn happens on the
    /// first running frame; after that it resets to 1–2.5 s.
    /// </summary>
    private float aika2;
    public Tormays scr;
    public bool haku;
    public GameObject appStore;
    public GameObject store;
    public Myymala myymalaScript;
    public GameObject camera2;
    public GameObject yhteis;
    /// <summary>
    /// Gates the shooting, the spawning and the movement of m in Update. The options Back button
    /// clears it.
    /// </summary>
    public bool runing;
    public GameObject klickAani;
    public GameObject cameraTarget;
    /// <summary>
    /// Waypoints the camera target travels between in a loop. camTargetGuid does nothing with fewer
    /// than two.
    /// </summary>
    public Vector3[] camPisteet;
    /// <summary>
    /// Indices of the start and end waypoints of the current segment. camInd2 stays one ahead, and
    /// both wrap to 0.
    /// </summary>
    public int camInd;
    public int camInd2 = 1;
    /// <summary>
    /// Linear progress along the current segment, and the sine-eased blend factor in 0..1 derived
    /// from it.
    /// </summary>
    public float posk;
    public float pos2;
    /// <summary>
    /// Progress of the 180° turn, clamped at 1. The starting value of 2.1 clamps to 1 on the first
    /// frame, so no turn runs until pos2 first passes 0.75.
    /// </summary>
    public float tk = 2.1f;
    public float tk2;
    /// <summary>
    /// Allows one turn per segment. It is cleared when a turn starts and set again when the next
    /// waypoint is reached.
    /// </summary>
    public bool kaantyminen = true;
    /// <summary>
    /// π/2 as a float. Subtracting it shifts the sine so that it rises from its minimum.
    /// </summary>
    public float PIper2 = 1.57079637f;
    /// <summary>
    /// Turn direction, toggled once per segment: 1 turns yaw from 0 to 180°, 0 turns it back.
    /// </summary>
    public int kohde;
    public GameObject asetaMateriaalit;
    public float apuAika;

    /// <summary>
    /// Moves cameraTarget along camPisteet with eased speed and swings its yaw by 180° once per
    /// segment; Update calls it every frame outside the list screens. posk grows 0.05 per second,
    /// and pos2 = (1 + sin(posk·π/2 − π/2))/2 is 0 at posk 0, 0.5 at posk 1 and 1 at posk 2. A
    /// segment therefore takes about 40 seconds and starts and ends slowly.
    /// </summary>
    public virtual void camTargetGuid()
    {
        if (this.camPisteet == null) return;
        if (this.camPisteet.Length < 2) return;
        // A segment ends when the target is within 0.01 of the end waypoint: both indices advance
        // and progress restarts. This check runs before the frame's move, so an arrival is handled
        // on the following frame.
        if (Vector3.Distance(this.cameraTarget.transform.position, this.camPisteet[this.camInd2]) < 0.01f)
        {
            ++this.camInd;
            if (this.camInd >= this.camPisteet.Length) this.camInd = 0;
            ++this.camInd2;
            if (this.camInd2 >= this.camPisteet.Length) this.camInd2 = 0;
            this.posk = 0.0f;
            this.kaantyminen = true;
        }
        this.posk += Time.deltaTime * 0.05f;
        this.pos2 = (float) (1.0 + Mathf.Sin((float) (posk * (double) PIper2 - (double) PIper2))) / 2f;
        // pos2 passes 0.75 once the sine exceeds 0.5, that is once posk is above 4/3, about 26.7
        // seconds into a segment. The turn then restarts and its direction flips.
        if (this.pos2 > 0.75f && this.kaantyminen)
        {
            this.tk = 0.0f;
            this.kaantyminen = false;
            if (this.kohde == 0) this.kohde = 1;
            else this.kohde = 0;
        }
        this.cameraTarget.transform.position = Vector3.Lerp(this.camPisteet[this.camInd], this.camPisteet[this.camInd2], this.pos2);
        // tk grows 0.09 per second, and tk2 = 1 + sin(tk·π/2 − π/2) eases from 0 at tk 0 to 1 at
        // tk 1, so a turn takes about 11 seconds.
        this.tk += Time.deltaTime * 0.09f;
        if (this.tk > 1f) this.tk = 1f;
        this.tk2 = (float) (1.0 + Mathf.Sin((float) (tk * (double) PIper2 - (double) PIper2)));
        if (this.tk < 1f)
        {
            float kaannos;
            Quaternion kierto;
            Vector3 kulmat;
            float kaannosTakaisin;
            Quaternion kiertoTakaisin;
            Vector3 kulmatTakaisin;
            if (this.kohde == 1)
            {
                kaannos = Mathf.Lerp(0.0f, 180f, this.tk2);
                // Only the y Euler angle is replaced. x and z keep the values read back from the
                // current rotation.
                kierto = this.cameraTarget.transform.rotation;
                kulmat = kierto.eulerAngles;
                kulmat.y = kaannos;
                kierto.eulerAngles = kulmat;
                this.cameraTarget.transform.rotation = kierto;
            }
            else
            {
                kaannosTakaisin = Mathf.Lerp(180f, 0.0f, this.tk2);
                kiertoTakaisin = this.cameraTarget.transform.rotation;
                kulmatTakaisin = kiertoTakaisin.eulerAngles;
                kulmatTakaisin.y = kaannosTakaisin;
                kiertoTakaisin.eulerAngles = kulmatTakaisin;
                this.cameraTarget.transform.rotation = kiertoTakaisin;
            }
        }
    }

    /// <summary>
    /// level is an index into the project's quality levels. PaatteleGraphOletusarvot passes
    /// yleis.graphics here, and its default lies in 0–2.
    /// </summary>
    public virtual void AsetaQualityLevel(int level) => QualitySettings.SetQualityLevel(level);

    /// <summary>
    /// Turns the light and the lens flare of the scene objects named Aurinko and Kuu on when
    /// yleis.shadow is 1, and off for any other value. Each object and component is null-checked,
    /// and a missing one is skipped.
    /// </summary>
    public virtual void AsetaValo()
    {
        GameObject aurinko = GameObject.Find("Aurinko");
        GameObject kuu = GameObject.Find("Kuu");
        LensFlare lensFlare = null;
        if (this.yleis.shadow == 1)
        {
            if (aurinko != null)
            {
                if (aurinko.light != null) aurinko.light.enabled = true;
                lensFlare = (LensFlare) aurinko.GetComponent(typeof (LensFlare));
                if (lensFlare != null) lensFlare.enabled = true;
            }
            if (kuu != null)
            {
                if (kuu.light != null) kuu.light.enabled = true;
                lensFlare = (LensFlare) kuu.GetComponent(typeof (LensFlare));
                if (lensFlare != null) lensFlare.enabled = true;
            }
        }
        else
        {
            if (aurinko != null)
            {
                if (aurinko.light != null) aurinko.light.enabled = false;
                lensFlare = (LensFlare) aurinko.GetComponent(typeof (LensFlare));
                if (lensFlare != null) lensFlare.enabled = false;
            }
            if (kuu != null)
            {
                if (kuu.light != null) kuu.light.enabled = false;
                lensFlare = (LensFlare) kuu.GetComponent(typeof(LensFlare));
                if (lensFlare != null) lensFlare.enabled = false;
            }
        }
    }

    /// <summary>
    /// Loads graphics, shader, shadowQuality, tree and shadow from PlayerPrefs, or seeds each
    /// missing key from the hardware score of PaattelGraphics, then applies the settings. It needs
    /// yleis to be set, so Start calls it only after creating the Yhteisalue instance.
    /// </summary>
    public virtual void PaatteleGraphOletusarvot()
    {
        int arvio = PaattelGraphics();
        if (PlayerPrefs.HasKey("graphics")) this.yleis.graphics = PlayerPrefs.GetInt("graphics");
        else
        {
            this.yleis.graphics = PaattelGraphics();
            PlayerPrefs.SetInt("graphics", this.yleis.graphics);
        }
        if (PlayerPrefs.HasKey("shader")) this.yleis.shader = PlayerPrefs.GetInt("shader");
        else
        {
            this.yleis.shader = arvio;
            PlayerPrefs.SetInt("shader", this.yleis.shader);
        }
        if (PlayerPrefs.HasKey("shadowQuality")) this.yleis.shadowQuality = PlayerPrefs.GetInt("shadowQuality");
        else
        {
            this.yleis.shadowQuality = arvio;
            PlayerPrefs.SetInt("shadowQuality", this.yleis.shadowQuality);
        }
        if (PlayerPrefs.HasKey("tree")) this.yleis.tree = PlayerPrefs.GetInt("tree");
        else
        {
            this.yleis.tree = arvio;
            // The tree and shadow defaults are capped at 1, so a top score of 2 still stores 1 for
            // them, while graphics, shader and shadowQuality keep 2.
            if (this.yleis.tree > 1) this.yleis.tree = 1;
            PlayerPrefs.SetInt("tree", this.yleis.tree);
        }
        if (PlayerPrefs.HasKey("shadow")) this.yleis.shadow = PlayerPrefs.GetInt("shadow");
        else
        {
            this.yleis.shadow = arvio;
            if (this.yleis.shadow > 1) this.yleis.shadow = 1;
            PlayerPrefs.SetInt("shadow", this.yleis.shadow);
        }
        // After saving, the quality level is applied, a new asetaMateriaalit instance is spawned,
        // and the lights are set from yleis.shadow.
        PlayerPrefs.Save();
        this.AsetaQualityLevel(this.yleis.graphics);
        Instantiate(this.asetaMateriaalit);
        this.AsetaValo();
    }

    /// <summary>
    /// Scores the device from 0 to 2, with one point each for more than two processor cores, more
    /// than 1000 MB of graphics memory and more than 1000 MB of system memory. A full 3 is capped
    /// to 2. Example: 4 cores, 512 MB of graphics memory and 2048 MB of system memory score 2.
    /// </summary>
    public virtual int PaattelGraphics()
    {
        int arvio = 0;
        if (SystemInfo.processorCount > 2) ++arvio;
        if (SystemInfo.graphicsMemorySize > 1000) ++arvio;
        if (SystemInfo.systemMemorySize > 1000) ++arvio;
        if (arvio > 2) arvio = 2;
        return arvio;
    }

    public virtual void Start()
    {
        // A value of -1 lets the platform use its default frame rate.
        Application.targetFrameRate = -1;
        this.kaantyminen = true;
        this.ikkunaAuki = false;
        this.haku = false;
        // An already instantiated store object is reused. Only when none exists is the prefab
        // instantiated, and the field then refers to the live instance.
        GameObject kauppa = GameObject.Find("Store(Clone)");
        if (kauppa == null) this.store = (GameObject) Instantiate(this.store);
        else this.store = kauppa;
        this.myymalaScript = (Myymala) this.store.GetComponent(typeof (Myymala));
        // The shared settings object is always recreated: any existing instance is destroyed, a
        // new one is instantiated, and yleis is taken from it. Every later read of yleis depends
        // on this step.
        GameObject vanhaYhteis = GameObject.Find("Yhteisalue(Clone)");
        if (vanhaYhteis != null) Destroy(vanhaYhteis);
        this.yhteis = (GameObject) Instantiate(this.yhteis);
        this.yleis = (Yhteisalue) this.yhteis.GetComponent(typeof (Yhteisalue));
        // A missing volume key defaults to full volume 1, and a missing difficulty to 1, the
        // middle choice in Options. Each default is written back to PlayerPrefs.
        if (PlayerPrefs.HasKey("fx_volume")) this.yleis.fx_volume = PlayerPrefs.GetFloat("fx_volume");
        else
        {
            this.yleis.fx_volume = 1f;
            PlayerPrefs.SetFloat("fx_volume", this.yleis.fx_volume);
        }
        if (PlayerPrefs.HasKey("music_volume")) this.yleis.music_volume = PlayerPrefs.GetFloat("music_volume");
        else
        {
            this.yleis.music_volume = 1f;
            PlayerPrefs.SetFloat("music_volume", this.yleis.music_volume);
        }
        if (PlayerPrefs.HasKey("difficulty")) this.yleis.difficulty = PlayerPrefs.GetInt("difficulty");
        else
        {
            this.yleis.difficulty = 1;
            PlayerPrefs.SetInt("difficulty", this.yleis.difficulty);
        }
        this.PaatteleGraphOletusarvot();
        // On a first run pisteet is seeded. When it already exists, academy is set to 1, which
        // opens Episode 1 and the Drive and Shoot training buttons.
        if (!PlayerPrefs.HasKey("pisteet")) PlayerPrefs.SetInt("pisteet", 4900);
        else PlayerPrefs.SetInt("academy", 1);
        PlayerPrefs.Save();
        this.aika = UnityEngine.Random.Range(0.5f, 2f);
        // The object named aani is silenced and paused in the menu. Options Back later sets its
        // volume to the FX volume.
        this.motherShip = GameObject.Find("aani");
        this.aaniLahde.audio.volume = this.yleis.getFxVolume();
        if (this.motherShip != null)
        {
            this.motherShip.audio.volume = 0.0f;
            this.motherShip.audio.Pause();
        }
        if (this.taustamusa != null)
        {
            // The field is replaced by a live copy of the music source, which then plays at the
            // saved music volume. Update and Options keep its volume in step.
            this.taustamusa = (AudioSource) Instantiate(this.taustamusa);
            this.taustamusa.Play();
            this.taustamusa.volume = this.yleis.getMusicVolume();
        }
        // kw and kh scale the 480×320 reference layout, so a 960×640 screen gives kw = kh = 2. w
        // and h divide integers before the float conversion, so a width of 1000 gives w =
        // 200·1000/480 = 416, not 416.67.
        this.k = 20f;
        this.kw = Screen.width / 480f;
        this.kh = Screen.height / 320f;
        this.w = 200 * Screen.width / 480;
        this.h = 120 * Screen.height / 320;
        this.maxScrollX = 1320f * this.kw;
        // Every rectangle set in the Inspector is in reference units and must be scaled exactly
        // once. A second pass would multiply it by kw and kh again.
        this.rectOtsi = this.skaalaa(this.rectOtsi);
        this.rectOtsi.y = 0.0f;
        this.rectDemo = this.skaalaa(this.rectDemo);
        this.rectE1 = this.skaalaa(this.rectE1);
        this.rectE2 = this.skaalaa(this.rectE2);
        this.rectE3 = this.skaalaa(this.rectE3);
        this.rectOpt = this.skaalaa(this.rectOpt);
        this.rectExit = this.skaalaa(this.rectExit);
        this.rectStoreUnlimited = this.skaalaa(this.rectStoreUnlimited);
        this.rectStoreAmmo = this.skaalaa(this.rectStoreAmmo);
        this.rectDiff = this.skaalaa(this.rectDiff);
        this.rectFPS = this.skaalaa(this.rectFPS);
        this.rectGraph = this.skaalaa(this.rectGraph);
        this.rectTree = this.skaalaa(this.rectTree);
        this.rectShader = this.skaalaa(this.rectShader);
        this.rectShadow = this.skaalaa(this.rectShadow);
        this.rectLabel1 = this.skaalaa(this.rectLabel1);
        this.rectLabel2 = this.skaalaa(this.rectLabel2);
        this.rectLabel3 = this.skaalaa(this.rectLabel3);
        this.rectLabel4 = this.skaalaa(this.rectLabel4);
        this.rectLabel5 = this.skaalaa(this.rectLabel5);
        this.rectFX = this.skaalaa(this.rectFX);
        this.rectMusic = this.skaalaa(this.rectMusic);
        this.rectObstacles = this.skaalaa(this.rectObstacles);
        // Font sizes scale with screen width only. At 960 pixels wide the reference size 24
        // becomes 48.
        this.optSkin.button.fontSize = (int) (24 * Screen.width / 480.0);
        this.optSkin.button.font = this.pieniF;
        this.optSkin.label.fontSize = (int) (24 * Screen.width / 480.0);
        this.optSkin.label.font = this.pieniF;
        this.style.fontSize = (int) (24 * Screen.width / 480.0);
        this.style.font = this.pieniF;
        this.styleLabel.font = this.pieniF;
        this.styleLabel.fontSize = (int) (12 * Screen.width / 480.0);
        this.skin.button.font = this.pieniF;
        this.skin.button.fontSize = (int) (36 * Screen.width / 480.0);
        this.skin.label.font = this.pieniF;
        this.skin.label.fontSize = (int) (36 * Screen.width / 480.0);
        AudioListener.pause = false;
        // The click sound prefab is replaced by an instance so that Klick can play it.
        if (this.klickAani != null) this.klickAani = (GameObject) Instantiate(this.klickAani);
    }

    /// <summary>
    /// Converts a rectangle from reference units to screen pixels, scaling x and width by kw and y
    /// and height by kh. Example with kw = kh = 2: (10, 20, 100, 30) becomes (20, 40, 200, 60).
    /// </summary>
    public virtual Rect skaalaa(Rect r)
    {
        r.x *= this.kw;
        r.y *= this.kh;
        r.width *= this.kw;
        r.height *= this.kh;
        return r;
    }

    /// <summary>
    /// Each frame it handles Escape, keeps the music volume in step, and then runs either touch
    /// scrolling for the list screens or the background animation for every other state.
    /// </summary>
    public virtual void Update()
    {
        Vector3 paikka;
        paikka = default(Vector3);
        GameObject uusi = null;
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // With a window object open, Escape closes it and restores audio and the normal time
            // scale.
            if (this.ikkunaAuki)
            {
                this.ikkunaAuki = false;
                AudioListener.pause = false;
                Time.timeScale = 1f;
                Destroy(this.ikkuna);
                this.ikkuna = null;
            }
            // Otherwise Escape leaves any sub-screen back to the main menu. On the main menu it
            // quits the application.
            else if (this.selected > 0)
            {
                this.selected = 0;
                AudioListener.pause = false;
            }
            else Application.Quit();
        }
        // Keeps the music source at the shared music volume, which the Options slider changes.
        if (this.taustamusa != null && this.taustamusa.volume != this.yleis.music_volume) this.taustamusa.volume = this.yleis.music_volume;
        // State 10 falls back to the main menu as soon as the object it looks up by name no longer
        // exists.
        if (this.selected == 10 && GameObject.Find("storekit(Clone)") == null) this.selected = 0;
        int kosketus;
        int romuInd;
        AudioSource romuAani;
        Vector3 alkuPaikka;
        Vector3 uusiPaikka;
        // Touch scrolling for states 1–4 and 7. Each Moved touch sets vierNop to its drag speed in
        // pixels per second times 0.1, and a Stationary touch stops it. With several touches the
        // last one wins. Example: a 20-pixel drag in 0.016 s gives 125, which is clamped to 60.
        if ((this.selected > 0 && this.selected < 5 || this.selected == 7))
        {
            kosketus = 0;
            for (; kosketus < Input.touches.Length; ++kosketus)
            {
                if (Input.touches[kosketus].phase == TouchPhase.Moved)
                    if (this.selected == 7) this.vierNop = Input.touches[kosketus].deltaPosition.y / Input.touches[kosketus].deltaTime * 0.1f;
                    else this.vierNop = Input.touches[kosketus].deltaPosition.x / Input.touches[kosketus].deltaTime * 0.1f;
                if (Input.touches[kosketus].phase == TouchPhase.Stationary) this.vierNop = 0f;
            }
            if (this.vierNop > 60f) this.vierNop = 60f;
            if (this.vierNop < -60f) this.vierNop = -60f;
            // State 7 scrolls vertically with the drag. The other states scroll horizontally
            // against it, so dragging right moves the view left.
            if (this.selected == 7) this.scrollPosition.y = scrollPosition.y + vierNop;
            else this.scrollPosition.x = scrollPosition.x - vierNop;
            // After the speed is applied, it decays by 60 per second toward zero and snaps to 0
            // within 0.1, so a full-speed fling of 60 stops in about one second.
            if (this.vierNop > 0f)
            {
                this.vierNop -= Time.deltaTime * 60f;
                if (this.vierNop < 0.1f) this.vierNop = 0.0f;
            }
            else
            {
                this.vierNop += Time.deltaTime * 60f;
                if (this.vierNop > -0.1f) this.vierNop = 0.0f;
            }
        }
        else
        {
            // Background animation. The camera target always moves, but shooting, spawning and the
            // movement of m need runing.
            this.camTargetGuid();
            if (!this.runing) return;
            this.aika -= Time.deltaTime;
            if (this.aika < 0f)
            {
                // A shot emits one particle at 150 units per second along this object's forward
                // direction and plays the shot sound. Between shots, continuous emission is
                // switched off.
                this.gun.worldVelocity = 150f * this.transform.forward;
                this.gun.Emit(1);
                this.aaniLahde.audio.Play();
                this.aika = UnityEngine.Random.Range(0.5f, 2f);
            }
            else this.gun.emit = false;
            this.aika2 -= Time.deltaTime;
            if (this.aika2 < 0f)
            {
                this.aika2 = UnityEngine.Random.Range(1f, 2.5f);
                // Every spawn appears at the fixed point (0, 40, 36). Choices 1–3 use a fixed
                // rotation and 4 and 5 a random one. Choice 5 needs romut to be non-empty; it
                // spawns a random entry and sets the volume of its child audio to the FX volume.
                paikka.x = 0.0f;
                paikka.y = 40f;
                paikka.z = 36f;
                // Integer Range excludes the upper bound, so this picks 0–5. A 0 spawns nothing,
                // leaving uusi null so the broadcast below is skipped.
                int valinta = UnityEngine.Random.Range(0, 6);
                if (valinta == 1) uusi = (GameObject) Instantiate(this.l1, paikka, Quaternion.Euler(new Vector3(270f, 270f, 0f)));
                else if (valinta == 2) uusi = (GameObject) Instantiate(this.l2, paikka, Quaternion.Euler(new Vector3(270f, 270f, 0f)));
                else if (valinta == 3) uusi = (GameObject) Instantiate(this.l3, paikka, Quaternion.Euler(new Vector3(270f, 270f, 0f)));
                else if (valinta == 4) uusi = (GameObject) Instantiate(this.t1, paikka, Quaternion.Euler(new Vector3(UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f))));
                if (valinta == 5 && this.romut.Length > 0)
                {
                    romuInd = UnityEngine.Random.Range(0, this.romut.Length);
                    uusi = (GameObject) Instantiate(this.romut[romuInd], paikka, Quaternion.Euler(new Vector3(UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f), UnityEngine.Random.Range(0f, 360f))));
                    romuAani = (AudioSource) uusi.GetComponentInChildren(typeof (AudioSource));
                    if (romuAani != null) romuAani.audio.volume = this.yleis.fx_volume;
                }
                if (uusi != null) uusi.BroadcastMessage("asetaAse", 1);
            }
            // m moves forward at speed k while k grows by 0.1 each frame. Past z 15000 it jumps
            // back to 0 and its speed resets to 20, so the motion loops.
            if (this.m != null)
            {
                uusiPaikka = this.m.position;
                uusiPaikka.z = this.m.position.z + Time.deltaTime * this.k;
                this.m.position = uusiPaikka;
                this.k += 0.1f;
                if (this.m.position.z > 15000f)
                {
                    alkuPaikka = this.m.position;
                    alkuPaikka.z = 0f;
                    this.m.position = alkuPaikka;
                    this.k = 20f;
                }
            }
        }
    }

    /// <summary>
    /// Plays the click sound at the current FX volume, and every menu button calls it before
    /// acting. It relies on the instance created in Start and does nothing if the sound object or
    /// its AudioSource is absent.
    /// </summary>
    public virtual void Klick()
    {
        if (this.klickAani != null && this.klickAani.audio != null)
        {
            if (this.yleis != null) this.klickAani.audio.volume = this.yleis.fx_volume;
            this.klickAani.audio.Play();
        }
    }

    /// <summary>
    /// Used when an episode opens, to scroll the level list to the column of the saved progress
    /// level. Example: level 8 gives sarake round(4.3) = 4 and an offset of 30·kw + 360·kw =
    /// 390·kw. Level 0, the value read when no progress is saved, gives sarake 0 and offset 0.
    /// </summary>
    public virtual float XPos(int l)
    {
        int sarake;
        // Converts a level number to the scroll offset of its column in the two-row level grid.
        // sarake = round((l + 0.6) / 2): level 1 gives 1, levels 2–3 give 2, levels 4–5 give 3. The
        // halfway case never occurs for whole l.
        sarake = Mathf.RoundToInt((l + 0.6f) / 2f);
        float siirto;
        // Columns are 180·kw apart, matching the button spacing in tasoValinta. Level 5 (sarake 3)
        // scrolls to 30·kw + 180·kw = 210·kw.
        siirto = 30f * this.kw + 180f * this.kw * (sarake - 2);
        // The first columns stay at offset 0. Anything beyond sarake 9 is pinned to maxScrollX.
        if (sarake < 2) siirto = 0.0f;
        if (sarake > 9) siirto = this.maxScrollX;
        return siirto;
    }

    /// <summary>
    /// Draws one full-screen window for the current state, each with its own window id, or the main
    /// menu buttons in state 0. Nothing is drawn while a window object is open. States 1–3 share
    /// tasoValinta, which reads selected to tell the episodes apart.
    /// </summary>
    public virtual void OnGUI()
    {
        if (this.ikkunaAuki) return;
        if (this.skin != null) GUI.skin = this.skin;
        if (this.selected > 0)
            if (this.selected == 6) GUI.Window(3, new Rect(0f, 0f, Screen.width, Screen.height), new GUI.WindowFunction(this.ilmoitus), string.Empty);
            else if (this.selected == 8) GUI.Window(4, new Rect(0f, 0f, Screen.width, Screen.height), new GUI.WindowFunction(this.ilmoitus_ok), string.Empty);
            else
            {
                if (this.selected == 9) GUI.Window(5, new Rect(0f, 0f, Screen.width, Screen.height), new GUI.WindowFunction(this.training), string.Empty);
                if (this.selected == 5) GUI.Window(1, new Rect(0f, 0f, Screen.width, Screen.height), new GUI.WindowFunction(this.Options), string.Empty);
                if (this.selected == 1 || this.selected == 2 || this.selected == 3) GUI.Window(0, new Rect(0f, 0f, Screen.width, Screen.height), new GUI.WindowFunction(this.tasoValinta), string.Empty);
            }
        else
        {
            GUI.Label(this.rectOtsi, "RoadPatrol");
            if (GUI.Button(this.rectDemo, "Training"))
            {
                this.Klick();
                this.yleis.setAjastinIkkuna(true);
                this.selected = 9;
                // Training reads its saved progress under keys that start with tieTestDrive before
                // the training list opens.
                this.seq = PlayerPrefs.GetInt("tieTestDrive" + "seqInd");
                this.lkm = PlayerPrefs.GetInt("tieTestDrive" + "lkmInd");
                this.luettuTaso = PlayerPrefs.GetInt("tieTestDrive" + "gasLkm");
            }
            // Episode 1 opens once academy or Episode1 is set to 1. Episodes 2 and 3 need their
            // own flags. A locked episode is drawn as a Box, which shows the label but cannot be
            // clicked.
            if (PlayerPrefs.GetInt("academy") == 1 || PlayerPrefs.GetInt("Episode1") == 1)
            {
                if (GUI.Button(this.rectE1, "Episode 1"))
                {
                    this.Klick();
                    this.selected = 1;
                    // Opening an episode pauses all audio, loads that episode's saved level
                    // progress into luettuTaso, and scrolls the list to its column. Back or Escape
                    // unpauses the audio.
                    AudioListener.pause = true;
                    this.luettuTaso = PlayerPrefs.GetInt("tie_highway" + "gasLkm");
                    this.scrollPosition.x = XPos(luettuTaso);
                }
            }
            else GUI.Box(this.rectE1, "Episode 1");
            if (PlayerPrefs.GetInt("Episode2") == 1)
            {
                if (GUI.Button(this.rectE2, "Episode 2"))
                {
                    this.Klick();
                    this.selected = 2;
                    AudioListener.pause = true;
                    this.luettuTaso = PlayerPrefs.GetInt("tie_kaupunki" + "gasLkm");
                    this.scrollPosition.x = XPos(luettuTaso);
                }
            }
            else GUI.Box(this.rectE2, "Episode 2");
            if (PlayerPrefs.GetInt("Episode3") == 1)
            {
                if (GUI.Button(this.rectE3, "Episode 3"))
                {
                    this.Klick();
                    this.selected = 3;
                    AudioListener.pause = true;
                    this.luettuTaso = PlayerPrefs.GetInt("tie_motherShip" + "gasLkm");
                    this.scrollPosition.x = XPos(luettuTaso);
                }
            }
            else GUI.Box(this.rectE3, "Episode 3");
            if (GUI.Button(this.rectOpt, "Options"))
            {
                Klick();
                selected = 5;
                yleis.ikkuna = true;
            }
            // Both store buttons spawn a window object and set ikkunaAuki, which hides this GUI
            // until Escape in Update destroys the window or asetaIkkunaKiinni clears the flag.
            if (GUI.Button(this.rectStoreUnlimited, new GUIContent(this.iconStoreUnlimited)))
            {
                Klick();
                ikkunaAuki = true;
                escKomento = string.Empty;
                // The timer window prefab is configured through its windowControl component with
                // action strings and the four weapon display textures. The component is used
                // without a null check, so the prefab needs it on its root object.
                ikkuna = (GameObject) Instantiate(ajastinIkkuna);
                windowControl ikkunaControl = null;
                ikkunaControl = (windowControl) ikkuna.GetComponent(typeof(windowControl));
                ikkunaControl.toiminto = "auto_hajosi";
                ikkunaControl.alitoiminto = "menuscene";
                ikkunaControl.teksti = "Store";
                ikkunaControl.naytto_shotgun = this.naytto_shotgun;
                ikkunaControl.naytto_tommygun = this.naytto_tommygun;
                ikkunaControl.naytto_machine = this.naytto_machine;
                ikkunaControl.naytto_mortar = this.naytto_mortar;
            }
            if (GUI.Button(this.rectStoreAmmo, new GUIContent(this.iconStoreAmmo)))
            {
                Klick();
                ikkunaAuki = true;
                escKomento = string.Empty;
                // The current points are read from PlayerPrefs and passed to the purchase window
                // through SendMessage on its root object.
                int num = PlayerPrefs.GetInt("pisteet");
                ikkuna = (GameObject) Instantiate(ostosIkkuna);
                ikkuna.SendMessage("pisteet", num);
            }
            if (GUI.Button(this.rectExit, "Exit"))
            {
                Klick();
                Application.Quit();
            }
        }
    }

    /// <summary>
    /// Window body for state 6, showing ikkunaText such as the loading notice. It has no button, so
    /// the state ends only with the level load or with Escape.
    /// </summary>
    public virtual void ilmoitus(int windowId) => GUILayout.Label(this.ikkunaText);

    /// <summary>
    /// Sets ikkunaAuki, which hides the whole of OnGUI.
    /// </summary>
    public virtual void asetaIkkunaAuki() => this.ikkunaAuki = true;

    /// <summary>
    /// Clears ikkunaAuki, so OnGUI draws the menu again.
    /// </summary>
    public virtual void asetaIkkunaKiinni() => this.ikkunaAuki = false;

    /// <summary>
    /// Window body for state 8: a notice with an OK button that returns to the main menu and
    /// unpauses audio.
    /// </summary>
    public virtual void ilmoitus_ok(int windowId)
    {
        GUILayout.Label(this.ikkunaText);
        if (GUILayout.Button("OK"))
        {
            this.selected = 0;
            AudioListener.pause = false;
        }
    }

    /// <summary>
    /// Window body for state 9. All three exercises load the same scene and differ only in the
    /// valittuTaso value saved before loading: 1 Academy, 2 Drive, 3 Shoot. Drive and Shoot appear
    /// only once academy is 1. Buttons sit in grid cells, Academy at (0,0), Drive at (1,0) and
    /// Shoot at (0,1), so Drive's x is 20·kw + 220·kw = 240·kw.
    /// </summary>
    public virtual void training(int windowId)
    {
        int sarake;
        int rivi;
        sarake = 0;
        rivi = 0;
        // Training buttons sit on a grid with cell (sarake, rivi): 220 reference pixels per column
        // and 120 per row, starting at 20,20.
        if (GUI.Button(new Rect(this.kw * 20f + this.kw * sarake * 220f, this.kh * 20f + this.kh * rivi * 120f, this.kw * 200f, this.kh * 100f), "Academy"))
        {
            this.Klick();
            PlayerPrefs.SetInt("valittuTaso", 1);
            PlayerPrefs.Save();
            // State 6 replaces this list with the loading notice while the scene loads.
            this.selected = 6;
            this.ikkunaText = "Loading level...";
            Application.LoadLevel("testiauto9TestDrive");
        }
        if (PlayerPrefs.GetInt("academy") == 1)
        {
            sarake = 1;
            rivi = 0;
            if (GUI.Button(new Rect(this.kw * 20f + this.kw * sarake * 220f, this.kh * 20f + this.kh * rivi * 120f, this.kw * 200f, this.kh * 100f), "Drive"))
            {
                this.Klick();
                PlayerPrefs.SetInt("valittuTaso", 2);
                PlayerPrefs.Save();
                this.selected = 6;
                this.ikkunaText = "Loading level...";
                Application.LoadLevel("testiauto9TestDrive");
            }
        }
        if (PlayerPrefs.GetInt("academy") == 1)
        {
            sarake = 0;
            rivi = 1;
            if (GUI.Button(new Rect(this.kw * 20f + this.kw * sarake * 220f, this.kh * 20f + this.kh * rivi * 120f, this.kw * 200f, this.kh * 100f), "Shoot"))
            {
                this.Klick();
                PlayerPrefs.SetInt("valittuTaso", 3);
                PlayerPrefs.Save();
                this.selected = 6;
                this.ikkunaText = "Loading level...";
                Application.LoadLevel("testiauto9TestDrive");
            }
        }
        if (GUI.Button(this.rectExit, "Back"))
        {
            this.Klick();
            AudioListener.pause = false;
            this.selected = 0;
        }
    }

    /// <summary>
    /// Window body for states 1–3: a horizontally scrolled grid of 10 columns by 2 rows, numbered
    /// taso = 2·sarake + rivi + 1. Column 0 holds levels 1 and 2 and column 9 holds 19 and 20, but
    /// only levels below 20 are drawn, so the last cell stays empty. Levels up to luettuTaso are
    /// buttons, and later levels are inert boxes labelled E&lt;episode&gt;/&lt;level&gt;.
    /// </summary>
    public virtual void tasoValinta(int windowId)
    {
        int taso;
        int sarake;
        int rivi;
        if (this.selected < 3)
        {
            // The content is 1800·kw wide: the last column starts at 20·kw + 9·180·kw = 1640·kw,
            // and its 160·kw button ends at 1800·kw. The horizontal bar is always shown and the
            // vertical bar never.
            this.scrollPosition = GUI.BeginScrollView(new Rect(0f, 0f, Screen.width, Screen.height), this.scrollPosition, new Rect(0f, 0f, 1800f * this.kw, Screen.height), true, false);
            // With no saved progress, level 1 is still open in Episodes 1 and 2.
            if (this.luettuTaso == 0) this.luettuTaso = 1;
            sarake = 0;
            for (; sarake < 10; ++sarake)
            {
                rivi = 0;
                for (; rivi < 2; ++rivi)
                {
                    taso = 2 * sarake + rivi + 1;
                    if (this.selected == 1 && taso < 20 || this.selected == 2 && taso < 20)
                        if (this.luettuTaso >= taso)
                        {
                            if (GUI.Button(new Rect(this.kw * 20f + this.kw * sarake * 180f, this.kh * 20f + this.kh * rivi * 120f, this.kw * 160f, this.kh * 80f), "E" + this.selected + "/" + taso))
                            {
                                this.Klick();
                                // The chosen level number is stored for the loaded scene, and the
                                // episode number doubles as the build index of the scene to load.
                                PlayerPrefs.SetInt("valittuTaso", taso);
                                if (this.selected == 1) Application.LoadLevel(1);
                                if (this.selected == 2) Application.LoadLevel(2);
                                this.selected = 6;
                                this.ikkunaText = "Loading level...";
                            }
                        }
                        else GUI.Box(new Rect(this.kw * 20f + this.kw * sarake * 180f, this.kh * 20f + this.kh * rivi * 120f, this.kw * 160f, this.kh * 80f), "E" + this.selected + "/" + taso);
                }
            }
            GUI.EndScrollView();
        }
        else
        {
            // Episode 3 uses the same grid and loads build index 3.
            this.scrollPosition = GUI.BeginScrollView(new Rect(0f, 0f, Screen.width, Screen.height), this.scrollPosition, new Rect(0f, 0f, 1800f * this.kw, Screen.height), true, false);
            sarake = 0;
            for (; sarake < 10; ++sarake)
            {
                rivi = 0;
                for (; rivi < 2; ++rivi)
                {
                    taso = 2 * sarake + rivi + 1;
                    if (this.selected == 3 && taso < 20)
                        if (this.luettuTaso >= taso)
                        {
                            if (GUI.Button(new Rect(this.kw * 20f + this.kw * sarake * 180f, this.kh * 20f + this.kh * rivi * 120f, this.kw * 160f, this.kh * 80f), "E" + this.selected + "/" + taso))
                            {
                                this.Klick();
                                PlayerPrefs.SetInt("valittuTaso", taso);
                                if (this.selected == 3) Application.LoadLevel(3);
                                this.selected = 6;
                                this.ikkunaText = "Loading level...";
                            }
                        }
                        else GUI.Box(new Rect(this.kw * 20f + this.kw * sarake * 180f, this.kh * 20f + this.kh * rivi * 120f, this.kw * 160f, this.kh * 80f), "E" + this.selected + "/" + taso);
                }
            }
            GUI.EndScrollView();
        }
        if (GUI.Button(this.rectExit, "Back"))
        {
            this.Klick();
            AudioListener.pause = false;
            this.selected = 0;
        }
    }

    /// <summary>
    /// Window body for state 5. It draws with optSkin and restores skin at the end, so the other
    /// windows keep the main skin. Each selector compares its result with yleis; on a change it
    /// plays the click, stores the value and saves PlayerPrefs at once. The volumes are stored only
    /// on Back.
    /// </summary>
    public virtual void Options(int windowId)
    {
        int vaikeus = this.yleis.difficulty;
        int varjoLaatu = this.yleis.shadowQuality;
        int puut = this.yleis.tree;
        int varjostin = this.yleis.shader;
        string[] valinnat = new string[3]
        {
            "Low",
            "Normal",
            "High"
        };
        GUI.skin = this.optSkin;
        string valoTila = null;
        string fpsTila = null;
        GUI.BeginGroup(this.rectDiff, "Difficulty", this.style);
        // A one-column SelectionGrid stacks Low, Normal and High vertically under the group title,
        // offset by the title's font size. The returned index, 0–2, is the setting value.
        vaikeus = GUI.SelectionGrid(new Rect(0f, this.style.fontSize, this.rectDiff.width, this.rectDiff.height - this.style.fontSize), vaikeus, valinnat, 1);
        if (vaikeus != this.yleis.difficulty)
        {
            this.Klick();
            this.yleis.difficulty = vaikeus;
            PlayerPrefs.SetInt("difficulty", this.yleis.difficulty);
            PlayerPrefs.Save();
        }
        GUI.EndGroup();
        // A change in shadow quality or shader spawns a new asetaMateriaalit instance, as
        // PaatteleGraphOletusarvot does at start.
        GUI.BeginGroup(this.rectGraph, "Shadow", this.style);
        varjoLaatu = GUI.SelectionGrid(new Rect(0f, this.style.fontSize, this.rectGraph.width, this.rectGraph.height - this.style.fontSize), varjoLaatu, valinnat, 1);
        if (varjoLaatu != this.yleis.shadowQuality)
        {
            this.yleis.shadowQuality = varjoLaatu;
            this.Klick();
            PlayerPrefs.SetInt("shadowQuality", this.yleis.shadowQuality);
            PlayerPrefs.Save();
            Instantiate(this.asetaMateriaalit);
            this.selected = 5;
        }
        GUI.EndGroup();
        GUI.BeginGroup(this.rectShader, "Shader", this.style);
        varjostin = GUI.SelectionGrid(new Rect(0f, this.style.fontSize, this.rectShader.width, this.rectShader.height - this.style.fontSize), varjostin, valinnat, 1);
        if (varjostin != this.yleis.shader)
        {
            this.Klick();
            this.yleis.shader = varjostin;
            PlayerPrefs.SetInt("shader", this.yleis.shader);
            PlayerPrefs.Save();
            Instantiate(this.asetaMateriaalit);
            this.selected = 5;
        }
        GUI.EndGroup();
        GUI.BeginGroup(this.rectTree, "Trees", this.style);
        puut = GUI.SelectionGrid(new Rect(0f, this.style.fontSize, this.rectTree.width, this.rectTree.height - this.style.fontSize), puut, valinnat, 1);
        if (puut != this.yleis.tree)
        {
            this.Klick();
            this.yleis.tree = puut;
            PlayerPrefs.SetInt("tree", this.yleis.tree);
            PlayerPrefs.Save();
            this.selected = 5;
        }
        GUI.EndGroup();
        this.optSkin.label.fontSize = (int) (22 * Screen.width / 480.0);
        this.optSkin.toggle.fontSize = (int) (22 * Screen.width / 480.0);
        if (this.yleis.FPS == 1) fpsTila = "on";
        else fpsTila = "off";
        // FPS toggles between 1 and 0 and is saved at once. The label shows the state from before
        // the click.
        if (GUI.Button(this.rectFPS, "FPS " + fpsTila))
        {
            this.Klick();
            if (fpsTila == "on") this.yleis.FPS = 0;
            else this.yleis.FPS = 1;
            PlayerPrefs.SetInt("FPS", this.yleis.FPS);
            PlayerPrefs.Save();
        }
        if (this.yleis.shadow == 1) valoTila = "on";
        else valoTila = "off";
        // The Light button flips yleis.shadow between 1 and 0, saves it, and updates the lights at
        // once through AsetaValo.
        if (GUI.Button(this.rectShadow, "Light " + valoTila))
        {
            this.Klick();
            if (valoTila == "on") this.yleis.shadow = 0;
            else this.yleis.shadow = 1;
            PlayerPrefs.SetInt("shadow", this.yleis.shadow);
            PlayerPrefs.Save();
            this.AsetaValo();
        }
        // Read-only device details from SystemInfo, including the values that PaattelGraphics
        // scores.
        GUI.Label(this.rectLabel1, SystemInfo.deviceModel + " CPU count=" + SystemInfo.processorCount, this.styleLabel);
        GUI.Label(this.rectLabel2, "Memory=" + SystemInfo.systemMemorySize, this.styleLabel);
        GUI.Label(this.rectLabel3, SystemInfo.graphicsDeviceVendor, this.styleLabel);
        GUI.Label(this.rectLabel4, SystemInfo.graphicsDeviceName + " " + SystemInfo.graphicsDeviceID, this.styleLabel);
        GUI.Label(this.rectLabel5, "G Mem=" + SystemInfo.graphicsMemorySize + " ShaderL=" + SystemInfo.graphicsShaderLevel + " Shad=" + SystemInfo.supportsShadows, this.styleLabel);
        // These labels are scaled from reference rectangles on every GUI call, not cached like the
        // rectangles scaled in Start.
        GUI.Label(this.skaalaa(new Rect(355f, 0f, 120f, 25f)), "Volume");
        GUI.Label(this.skaalaa(new Rect(345f, 30f, 70f, 25f)), "FX");
        // The vertical sliders run from 1 at the top to 0 at the bottom. The music volume reaches
        // the playing source on every GUI call, while the FX volume reaches aaniLahde and the
        // object named aani only on Back.
        this.yleis.fx_volume = GUI.VerticalSlider(this.rectFX, this.yleis.fx_volume, 1f, 0.0f);
        GUI.Label(this.skaalaa(new Rect(405f, 30f, 70f, 25f)), "Music");
        this.yleis.music_volume = GUI.VerticalSlider(this.rectMusic, this.yleis.music_volume, 1f, 0.0f);
        if (this.taustamusa != null) this.taustamusa.volume = this.yleis.music_volume;
        // Back saves the volumes and other settings, pushes the FX volume to the menu sound
        // sources, returns to the main menu, and clears runing, which stops the background
        // shooting, spawning and movement of m.
        if (GUI.Button(this.rectExit, "Back"))
        {
            this.Klick();
            AudioListener.pause = false;
            PlayerPrefs.SetFloat("music_volume", this.yleis.music_volume);
            PlayerPrefs.SetFloat("fx_volume", this.yleis.fx_volume);
            PlayerPrefs.SetFloat("obstacles", this.yleis.obstacles);
            PlayerPrefs.SetInt("FPS", this.yleis.FPS);
            PlayerPrefs.Save();
            this.aaniLahde.audio.volume = this.yleis.fx_volume;
            if (this.motherShip != null) this.motherShip.audio.volume = this.yleis.fx_volume;
            this.selected = 0;
            this.runing = false;
        }
        GUI.skin = this.skin;
    }

    /// <summary>
    /// Returns a display price string chosen by the device's system language. Several languages
    /// share one euro string, a few others each have their own currency string, and any other
    /// language falls back to the US dollar string. Every value is a fixed literal.
    /// </summary>
    public virtual string Price()
    {
        SystemLanguage kieli = Application.systemLanguage;
        if (kieli == SystemLanguage.Estonian || kieli == SystemLanguage.Finnish || kieli == SystemLanguage.French || kieli == SystemLanguage.German || kieli == SystemLanguage.Greek || kieli == SystemLanguage.Italian || kieli == SystemLanguage.Portuguese || kieli == SystemLanguage.Dutch || kieli == SystemLanguage.Slovak || kieli == SystemLanguage.Slovenian || kieli == SystemLanguage.Spanish) return "0.79 EUR";
        if (kieli == SystemLanguage.Czech) return "20.19 CZK";
        if (kieli == SystemLanguage.Danish) return "6.00 DKK";
        if (kieli == SystemLanguage.Hugarian) return "234 HUF";
        if (kieli == SystemLanguage.Japanese) return "105 JPY";
        if (kieli == SystemLanguage.Hebrew) return "3.80 ILS";
        if (kieli == SystemLanguage.Norwegian) return "6.42 NOK";
        if (kieli == SystemLanguage.Polish) return "3.32 PLN";
        if (kieli == SystemLanguage.Russian) return "34.51 RUB";
        if (kieli == SystemLanguage.Korean) return "1,154 KRW";
        if (kieli == SystemLanguage.Swedish) return "7.00 SEK";
        return "1.07 USD";
    }
}
