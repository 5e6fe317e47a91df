using UnityEngine;


[System.Serializable]
public class Tormays_grenade : MonoBehaviour {
	// Granaatti... joka räjähtää törmäyksessö..
	// Tuhoutuvan esineen ohjaus.
	// Myös esineen ääni ja rikkoutumisefekti.
	
	// rikkoutunut versio:
	public GameObject rajahdys;
		
	// Yhteisalue lista asetuksia yms.
	public Yhteisalue yhteisalue;
	
	// *****************************************
	
	public virtual void Start ()
	{
		GameObject kohde = null;
		
		// Yhteisalue haun tilalle uusi GameObject find:
		kohde = GameObject.Find ("Yhteisalue(Clone)");
		if (kohde != null ) 
		{		    
			yhteisalue = (Yhteisalue)kohde.GetComponent (typeof (Yhteisalue));

			if (this.gameObject.audio != null) 
				this.gameObject.audio.volume = yhteisalue.fx_volume;
		}
	}
	
	public virtual void OnCollisionEnter ()
	{		
		// ponnahdetaan pois tuhoutumisen yhteydessä
		Vector3 sijai = this.gameObject.transform.position;
		Quaternion kierto = this.gameObject.transform.rotation;
		
		// Destroy only takes effect at the end of the frame, so the position and rotation read
		// above stay valid here.
		Destroy (this.gameObject);
		
		if (rajahdys !=null )
		{
			GameObject temp  = null;
			
			temp = Instantiate (rajahdys, sijai, kierto) as GameObject;


			if (temp != null)
			{
				if (temp.audio != null)
				{
					if (yhteisalue != null)
						temp.audio.volume = yhteisalue.fx_volume;
					else
						Debug.Log ("Tormays_grenade OnCollisionEnter yhteisaue null!?");
				}
				else
					Debug.Log ("Tormays_grenade OnCollisionEnter rajahdys:" + temp.name + " audio null!?");
			}
			else
				Debug.Log ("Tormays_grenade OnCollisionEnter r=null!?");


			// ääni mukana: 			
			if (temp != null && temp.audio != null)
				temp.audio.Play ();
			
			// The explosion effect is removed after 3 seconds.
			Destroy (temp, 3.0f);
		}
	}
}
