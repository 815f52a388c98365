/*
 * Dents the car's meshes on impact. OnCollisionEnter turns each contact into a 0..1 force from the
 * relative speed, weighted by how directly the contact normal points at the car's centre.
 * OnMeshForce then pushes every vertex within destroyRange of the hit point. The push shrinks with
 * distance and points mostly horizontally toward the car's centre. sqrDestRange is set in Start;
 * until then it is zero and no vertex falls in range.
 */
using System;
using UnityEngine;

[Serializable]
public class carDamage : MonoBehaviour
{
	public float maxDamage;

	public float maxCollPower;

	public float destroyRange;

	public float dirManipulator;

	public MeshFilter[] meshes;

	private float sqrDestRange;

	public carDamage()
	{
		maxDamage = 0.6f;
		maxCollPower = (float)50;
		destroyRange = 0.7f;
		dirManipulator = 0.95f;
	}

	public virtual void Start()
	{
		sqrDestRange = destroyRange * destroyRange;
	}

	public virtual void OnCollisionEnter(Collision coll)
	{
		if (coll.contacts.Length > 0)
		{
			int num = 0;
			int length = coll.contacts.Length;
			while (num < length)
			{
				Vector3 point = coll.contacts[num].point;
				Vector3 relativeVelocity = coll.relativeVelocity;
				Vector3 toCar = transform.position - point;
				// Head-on hits count fully and glancing ones less, and a negative dot clamps to
				// zero force. Example: 30 at dot 0.8 gives 24, and 24/50 = 0.48.
				float collPower = relativeVelocity.magnitude * Vector3.Dot(coll.contacts[num].normal, toCar.normalized);
				OnMeshForce(point, Mathf.Clamp01(collPower / maxCollPower));
				num = num + 1;
			}
		}
	}

	/// <summary>
	/// Origin travels in xyz and force in w, for callers that can pass only one Vector4.
	/// </summary>
	public virtual void OnMeshForce(Vector4 originPosAndForce)
	{
		Vector3 originPos = new Vector3(originPosAndForce.x, originPosAndForce.y, originPosAndForce.z);
		OnMeshForce(originPos, originPosAndForce.w);
	}

	public virtual void OnMeshForce(Vector3 originPos, float force)
	{
		force = Mathf.Clamp01(force);
		int num = 0;
		int length = meshes.Length;
		while (num < length)
		{
			Vector3[] vertices = meshes[num].mesh.vertices;
			int num1 = 0;
			int length1 = vertices.Length;
			while (num1 < length1)
			{
				// The local vertex is scaled by this object's scale but placed with each mesh's
				// own position and rotation to get its world position.
				Vector3 scaledVertex = Vector3.Scale(vertices[num1], transform.localScale);
				Vector3 position = meshes[num].transform.position + meshes[num].transform.rotation * scaledVertex;
				Vector3 fromOrigin = position - originPos;
				Vector3 toCar = transform.position - position;
				// Flattening keeps the toward-car direction horizontal.
				toCar.y = 0f;
				if (fromOrigin.sqrMagnitude < sqrDestRange)
				{
					// Squared distances are compared: a vertex 0.35 from origin with destroyRange
					// 0.7 gives 0.1225/0.49 = 0.25, so force 1 dents by 1*0.75*0.6 = 0.45.
					float distanceRatio = Mathf.Clamp01(fromOrigin.sqrMagnitude / sqrDestRange);
					float damage = force * (1f - distanceRatio) * maxDamage;
					// Slerp at 0.95 takes mostly the toward-car direction, keeping a little of the
					// outward-from-origin one.
					Vector3 dent = Vector3.Slerp(fromOrigin, toCar, dirManipulator).normalized * damage;
					// The world-space dent is rotated back into this object's local frame before
					// it is added to the local vertex.
					vertices[num1] = vertices[num1] + Quaternion.Inverse(transform.rotation) * dent;
				}
				num1 = num1 + 1;
			}
			// Writing the array back applies the change; bounds are recalculated so culling
			// matches the dented shape.
			meshes[num].mesh.vertices = vertices;
			meshes[num].mesh.RecalculateBounds();
			num = num + 1;
		}
	}
}
