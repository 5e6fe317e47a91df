/*
 * Holds one public flag, triggered, and has no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class pageScroll : MonoBehaviour
{
	public bool triggered;
}
