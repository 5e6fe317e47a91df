using UnityEngine;

[System.Serializable]
public class highwayDrive2 : MonoBehaviour
{
	// tien eteneminen, talletetaan tien nimellä, esim. "tie_highway" + "gasLkm":
	public int seqInd;
	public int lkmInd;
	public int seed;
	public int gasLkm;
	public float suuntaGas;

	// ajettava taso = seqInd * 6 + lkmInd + 1:
	public int taso;
	public string tieNimi;
	public GameObject auto;
	public liikutaAutosIxberel skripti;
	public Vector3 alkuPaikka;

	/// <summary>
	/// Runs in Awake so that the car's Start, which calls lataaPisteet and reads gasLkm, finds the
	/// progress already read.
	/// </summary>
	public virtual void Awake ()
	{
		tieNimi = gameObject.name.Replace ("(Clone)", "");
		seqInd = PlayerPrefs.GetInt (tieNimi + "seqInd");
		lkmInd = PlayerPrefs.GetInt (tieNimi + "lkmInd");
		seed = PlayerPrefs.GetInt (tieNimi + "seed");
		gasLkm = PlayerPrefs.GetInt (tieNimi + "gasLkm");
		suuntaGas = PlayerPrefs.GetFloat (tieNimi + "suuntaGas");

		taso = PlayerPrefs.GetInt ("valittuTaso");
		if (taso == 0)
			taso = gasLkm;
		if (taso < 1)
			taso = 1;

		// LiikutaAutoa ajaa instanssioitua autoa:
		auto = GameObject.Find ("L200-FBX_oma");
		if (auto == null)
			auto = GameObject.Find ("L200-FBX_oma(Clone)");
		if (auto != null)
		{
			skripti = (liikutaAutosIxberel) auto.GetComponent (typeof (liikutaAutosIxberel));
			alkuPaikka = auto.transform.position;
		}
	}

	/// <summary>
	/// The Light setting is applied once when the level starts, as the menu applies it to its own scene.
	/// </summary>
	public virtual void Start ()
	{
		AsetaValoisuus ();
	}

	/// <summary>
	/// Asked at a gas station before TalletaTila, so it gives the level that begins there.
	/// </summary>
	public virtual int haeNykyinenTaso ()
	{
		return taso + 1;
	}

	public virtual void TalletaTila ()
	{
		taso = haeNykyinenTaso ();
		seqInd = (taso - 1) / 6;
		lkmInd = (taso - 1) % 6;
		if (taso > gasLkm)
			gasLkm = taso;
		suuntaGas = auto.transform.localEulerAngles.y;

		PlayerPrefs.SetInt (tieNimi + "seqInd", seqInd);
		PlayerPrefs.SetInt (tieNimi + "lkmInd", lkmInd);
		PlayerPrefs.SetInt (tieNimi + "seed", seed);
		PlayerPrefs.SetInt (tieNimi + "gasLkm", gasLkm);
		PlayerPrefs.SetFloat (tieNimi + "suuntaGas", suuntaGas);
		PlayerPrefs.Save ();
	}

	public virtual void TalletaPisteet ()
	{
		PlayerPrefs.SetInt ("pisteet", skripti.pisteet);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Also hands the car the weapon saved in "ase", as the store saves it before reloading the
	/// level.
	/// </summary>
	public virtual void lataaPisteet ()
	{
		skripti.pisteet = PlayerPrefs.GetInt ("pisteet");
		skripti.ase = PlayerPrefs.GetInt ("ase");
	}

	public virtual float getMatka ()
	{
		return (auto.transform.position - alkuPaikka).magnitude;
	}

	public virtual void AsetaValoisuus ()
	{
		Yhteisalue yleis = (Yhteisalue) GameObject.Find ("Yhteisalue(Clone)").GetComponent (typeof (Yhteisalue));
		bool paalla = yleis.shadow == 1;
		GameObject[] valot = new GameObject[] { GameObject.Find ("Aurinko"), GameObject.Find ("Kuu") };

		foreach (GameObject valo in valot)
		{
			if (valo == null)
				continue;
			if (valo.light != null)
				valo.light.enabled = paalla;
			LensFlare lf = (LensFlare) valo.GetComponent (typeof (LensFlare));
			if (lf != null)
				lf.enabled = paalla;
		}
	}

	/// <summary>
	/// Sent to the road's children only: a broadcast from the road itself would call this method
	/// again.
	/// </summary>
	public virtual void asetaAse (int a)
	{
		PlayerPrefs.SetInt ("ase", a);
		foreach (Transform lapsi in transform)
			lapsi.BroadcastMessage ("asetaAse", a, SendMessageOptions.DontRequireReceiver);
	}
}
