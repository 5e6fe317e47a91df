/*
 * Holds the game's shared settings, loaded from PlayerPrefs in Start and kept across scene loads
 * by Awake. Other scripts look it up by the clone name and read fx_volume and difficulty from it,
 * so they see stored values only after this Start has run. The volume and obstacle getters also
 * write the value back and save, so a missing key ends up stored with its default of 1.
 */
using UnityEngine;

[System.Serializable]
public class Yhteisalue : MonoBehaviour 
{
	public bool ikkuna;
	public bool tasoIkkuna;

	// kun valitaan seuraava taso:
	public int valittuTaso;

	// eri asetusten tallennus:
	public int difficulty;
	public int FPS;
	public int graphics;
	public int tree;
	public int shader;
	public int shadow;
	public int shadowQuality;
	public int blob;
	public float music_volume;
	public float fx_volume;
	public float obstacles;

	public bool ajastin_ikkuna;

	// Additional bool setting for ESP,ABS and TRC
	public bool abs;
	public bool esp;
	public bool trc;
		
	public bool antialiasing;
	public bool ssao;
	public bool bloom;

	public bool contrast;
	public bool crease;

	// vapaa versio vai ei. Vapaassa ei voi muuttaa tehospesifikaatioita:
	public bool freeVersion;
		
	/// <summary>
	/// Passing the component keeps its whole object alive across Application.LoadLevel, so the
	/// loaded settings survive a scene reload.
	/// </summary>
	public virtual void Awake ()
	{
		// atm. tässä ei toteutuksessa tarpeen, mutta varmuuden
		// vuoksi;
		DontDestroyOnLoad (this);
	}
	
	/// <summary>
	/// A missing ABS, ESP or TRC key defaults to true, while the effect flags below default to
	/// false because PlayerPrefs.GetInt returns 0 for a missing key.
	/// </summary>
	public virtual void Start ()
	{
		ikkuna = false;
		setAjastinIkkuna (true);

		fx_volume = getFxVolume ();
		music_volume = getMusicVolume ();

		obstacles = getObstacles ();
		obstacles = 1.0f;
		
		// säädettävien asetuksien lataus:
		if (PlayerPrefs.HasKey ("difficulty") == true)
			difficulty = PlayerPrefs.GetInt ("difficulty");
		else
			difficulty = 1;
		
		if (PlayerPrefs.HasKey ("FPS") == true)
			FPS = PlayerPrefs.GetInt ("FPS");		
		else
			FPS = 0;
		
		if (PlayerPrefs.HasKey ("graphics") == true)			
			graphics = PlayerPrefs.GetInt ("graphics");		
		else 					
			graphics = 1;

		// Any stored value other than 1, such as 0 or 2, turns ABS off; only a missing key gives
		// true.
		if (PlayerPrefs.HasKey ("ABS") == true)
		{
			if (PlayerPrefs.GetInt ("ABS") == 1)			
				abs = true;
			else
				abs = false;
		}
		else
			abs = true;

		if (PlayerPrefs.HasKey ("ESP") == true)
		{
			if (PlayerPrefs.GetInt ("ESP") == 1)
				esp = true;
			else
				esp = false;
		}
		else
			esp = true;

		if (PlayerPrefs.HasKey ("TRC") == true)
		{
			if (PlayerPrefs.GetInt ("TRC") == 1)
				trc = true;
			else
				trc=false;

		}
		else
			trc = true;

		// lasketaan AA:
		if (PlayerPrefs.GetInt ("antialiasing")== 1)
			antialiasing = true;
		else
			antialiasing = false;
		
		if (PlayerPrefs.GetInt ("ssao") == 1)
			ssao = true;
		else
			ssao = false;

		if (PlayerPrefs.GetInt ("contrast") == 1)
			contrast = true;
		else
			contrast = false;

		if (PlayerPrefs.GetInt ("bloom") == 1)
			bloom = true;
		else
			bloom = false;

		if (PlayerPrefs.GetInt ("crease") == 1)
			crease = true;
		else
			crease = false;
	}
	
	/// <summary>
	/// Sets the field as well as returning it; on a first run with no key it stores, saves and
	/// returns 1.0.
	/// </summary>
	public virtual float getMusicVolume ()
	{
		if (PlayerPrefs.HasKey ("music_volume") == true)
			music_volume = PlayerPrefs.GetFloat ("music_volume");
		else
			music_volume = 1.0f;

		PlayerPrefs.SetFloat ("music_volume", music_volume);
		PlayerPrefs.Save ();
		return music_volume;
	}

	public virtual float getFxVolume ()
	{
		if (PlayerPrefs.HasKey ("fx_volume") == true)
			fx_volume = PlayerPrefs.GetFloat ("fx_volume");
		else
			fx_volume = 1.0f;

		PlayerPrefs.SetFloat ("fx_volume", fx_volume);
		PlayerPrefs.Save ();
		
		return fx_volume;
	}

	public virtual float getObstacles ()
	{
		if (PlayerPrefs.HasKey ("obstacles") == true)
			obstacles = PlayerPrefs.GetFloat ("obstacles");
		else 
			obstacles = 1.0f;
		
		PlayerPrefs.SetFloat ("obstacles", obstacles);
		
		PlayerPrefs.Save ();
		return obstacles;
	}

	public virtual bool getAjastinIkkuna ()
	{
		return this.ajastin_ikkuna;
	}
	
	public virtual void setAjastinIkkuna (bool b)
	{
		this.ajastin_ikkuna = b;
	}
}
