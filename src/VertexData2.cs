/*
 * Serializable holder for one array of vertex positions, no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class VertexData2 {
	public Vector3[] permaVerts;
}
