/*
 * Animates this object's mesh back to sourceMesh when the on-screen "Repair" button is pressed.
 * setMesh records each vertex that differs, as an index with position and normal deltas, then
 * starts morphing. morphing adds one hundredth of each delta per step over 100 steps. Both
 * coroutines pause every few dozen entries to spread the work over frames.
 */
using System;
using System.Collections;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class carRepair : MonoBehaviour
{
	private Mesh currentMesh;

	public Mesh sourceMesh;

	private int meshLength;

	private int progress;

	/// <summary>
	/// Holds one cellVar per changed vertex: its index plus the source-minus-current vertex and
	/// normal differences.
	/// </summary>
	private UnityScript.Lang.Array deltaMesh = new UnityScript.Lang.Array();

	public virtual void Start()
	{
		// Reading MeshFilter.mesh gives this renderer its own mesh instance, so the edits below
		// touch only this object.
		currentMesh = ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh;
		meshLength = currentMesh.vertexCount;
		// Both loops index each mesh by the same vertex index, so the two meshes need equal vertex
		// counts.
		if (meshLength != sourceMesh.vertexCount)
		{
			Debug.Log("Are you sure that your mesh filters are ready to morph?");
		}
	}

	public virtual IEnumerator setMesh()
	{
		deltaMesh.Clear();
		int lastI = 0;
		for (int i = 0; i < meshLength; i++)
		{
			if (currentMesh.vertices[i] != sourceMesh.vertices[i])
			{
				cellVar cell = new cellVar();
				cell.index = i;
				cell.vert = sourceMesh.vertices[i] - currentMesh.vertices[i];
				cell.norm = sourceMesh.normals[i] - currentMesh.normals[i];
				deltaMesh.Push((object)cell);
			}
			// Pauses about every 31 vertices so a large mesh is compared over several frames.
			if (i > lastI + 30)
			{
				lastI = i;
				yield return typeof(WaitForEndOfFrame);
			}
		}
		StartCoroutine_Auto(morphing(100));
	}

	public virtual IEnumerator morphing(int incProgress)
	{
		progress = 0;
		Vector3[] tempVerts = currentMesh.vertices;
		Vector3[] tempNormals = currentMesh.normals;
		int lastI = 0;
		while (progress < incProgress)
		{
			for (int i = 0; i < deltaMesh.length; i++)
			{
				cellVar cell = default(cellVar);
				object item = deltaMesh[i];
				if (!(item is cellVar))
				{
					item = Boo.Lang.Runtime.RuntimeServices.Coerce(item, typeof(cellVar));
				}
				cell = (cellVar)item;
				// Each step adds a hundredth of the delta; with incProgress 100, a delta of
				// (1,0,0) grows by 0.01 per step and reaches 1.0 at the end.
				tempVerts[cell.index] = tempVerts[cell.index] + cell.vert / 100;
				tempNormals[cell.index] = tempNormals[cell.index] + cell.norm / 100;
				if (i > lastI + 30)
				{
					lastI = i;
					yield return typeof(WaitForEndOfFrame);
				}
			}
			// The changed copies are written back once per step, so the mesh updates one step at a
			// time.
			currentMesh.vertices = tempVerts;
			currentMesh.normals = tempNormals;
			progress++;
			yield return typeof(WaitForEndOfFrame);
		}
	}

	public virtual void OnGUI()
	{
		// Pressing the button again clears deltaMesh and starts a new setMesh pass.
		if (GUI.Button(new Rect(850, 310, 100, 18), "Repair"))
		{
			StartCoroutine_Auto(setMesh());
		}
	}

	public virtual void Main()
	{
	}
}
