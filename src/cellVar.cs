using System;
using UnityEngine;

/// <summary>
/// One vertex to morph: its index and the offsets of its position and normal.
/// </summary>
[Serializable]
public class cellVar
{
	public int index;

	public Vector3 vert;

	public Vector3 norm;
}
