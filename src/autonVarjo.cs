/*
 * Each frame places this object at the target's position plus offset and turns it to the target's
 * yaw, keeping its own X and Z rotation.
 */
using UnityEngine;

[System.Serializable]
public class autonVarjo : MonoBehaviour {
	public Transform target;
	public Vector3 offset;

	public virtual void Start ()
	{

	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		if (target != null)
		{
			transform.position =  target.position+offset;
		
			float angleY = target.rotation.eulerAngles.y;		
			
			Quaternion newRot = transform.rotation;
			
			Vector3 temp = newRot.eulerAngles;
			temp.y = angleY;
			newRot.eulerAngles = temp;
			
			transform.rotation = newRot;
		}
	}
}
