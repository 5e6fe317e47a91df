/*
 * Logs the name of each trigger collider entered and the relative speed of each collision, with no
 * other effect.
 */
using UnityEngine;

[System.Serializable]
public class carBodyCollision : MonoBehaviour {


	public virtual void Start ()
	{
		
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		
	}

	public virtual void OnTriggerEnter (Collider other) 
	{
			Debug.Log ("carBodyCollision OnTriggerEnter Collider="+ other.name);
	}

	public virtual void OnCollisionEnter (Collision collision )
	{
		Debug.Log ("carBodyCollision OnCollisionEnter Hit" + collision.relativeVelocity.magnitude);
	}
}
