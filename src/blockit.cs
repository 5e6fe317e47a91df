using UnityEngine;

[System.Serializable]
public class blockit : MonoBehaviour {
	// Tuhoajat objektit.. Jotka tuhoavat, jos osuu kameraan.
	public GameObject[] blocks;

	// eri objektit:

	public virtual GameObject blokki (int i)
	{
		// An index outside the array gives null instead of throwing.
		if (i >= 0 && i< blocks.Length)
			return blocks [i];
		else
			return null;
	}
}
