using UnityEngine;

[System.Serializable]
public class Tuhoaja : MonoBehaviour {
	// Kamerasta lähtevä törmäysalueen tuhoaja.
    // Toimintaperiaate: Kolliderialueen läpi päässyt objektin inmstanssin tuhous

	public virtual void Start ()
	{
	}


	public virtual void Update ()
	{
	}

	public virtual void OnTriggerEnter(Collider other) 
	{
		// Triggers tagged "Tie" never restart the level or remove objects.
		if (this.gameObject.CompareTag ("Tie") == false)
		{
			// kentän lataus uudelleen, jos auto nutsahtaisi:
			
			if (other.gameObject.name == "Collider Base"
			    || other.gameObject.name == "Collider_trigger_etuoikea" 
			    || other.gameObject.name == "Collider_trigger_etuvasen"
			    || other.gameObject.name == "Collider_trigger_katto"
			    || other.gameObject.name == "Collider_trigger_oikea"
			    || other.gameObject.name == "Collider_trigger_vasen" )
			{
				
				Application.LoadLevel (Application.loadedLevel );
			}
			else
				Destroy (other.gameObject);
		}
			
	}
}
