/*
 * Dents the car's body meshes around a hit point and reports the hit's strength to the car's
 * liikutaAutosIxberel script as damage.
 */
using UnityEngine;

[System.Serializable]
public class carDamageOma : MonoBehaviour
{
	public float maxDeform = 1.5f;
	public float deformRadius = 2.5f;
	public float deformNoise = 0.1f;

	/// <summary>
	/// Dents every mesh of the car's body around the world point, as Tormays.DeformMesh does, and
	/// adds the hit to the car's damage.
	/// </summary>
	public virtual void DeformMeshParticle (Vector3 point, Vector3 force, Collider osuttu, string nimi)
	{
		MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter> ();

		for (int j = 0; j < meshFilters.Length; j++)
		{
			MeshFilter meshFilter = meshFilters [j];
			Mesh mesh = meshFilter.mesh;

			if (mesh == null)
				continue;

			Vector3[] vertices = mesh.vertices;
			Transform muutos = meshFilter.transform;
			// Vertices are in each mesh's local space, so the hit point and the force are moved
			// into that space first.
			Vector3 pointVertexSpace = muutos.InverseTransformPoint (point);
			Vector3 replaceForce = muutos.InverseTransformDirection (force);

			// A longer push is cut to maxDeform, so a force of length 4 moves a vertex by at most
			// 1.5, plus noise.
			if (replaceForce.magnitude > maxDeform)
				replaceForce = replaceForce.normalized * maxDeform;

			for (int i = 0; i < vertices.Length; i++)
			{
				float l = (pointVertexSpace - vertices [i]).magnitude;
				// The dent fades linearly: a vertex at the point gets the whole force, and one
				// 1.25 away (half of deformRadius) gets half of it.
				if (l < deformRadius)
					vertices [i] += (replaceForce * (deformRadius - l) / deformRadius + Random.onUnitSphere * deformNoise);
			}

			mesh.vertices = vertices;
			mesh.RecalculateNormals ();
			mesh.RecalculateBounds ();
		}

		liikutaAutosIxberel skripti = (liikutaAutosIxberel) GetComponent (typeof (liikutaAutosIxberel));
		if (skripti != null)
			skripti.damageUpdate (skripti.laskeTormayksenVaikuttavuus (force.magnitude, -1));
	}
}
