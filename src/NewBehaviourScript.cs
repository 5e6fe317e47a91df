using UnityEngine;

/// <summary>
/// Empty component with no behaviour.
/// </summary>
[System.Serializable]
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
