/*
 * Serializable per-wheel record pairing a WheelCollider and visual Transform with role flags and
 * skidmark and rotation state.
 */
using System;
using UnityEngine;

[Serializable]
public class Wheels
{
	public WheelCollider collider;

	public Transform wheelPref;

	public bool driveWheel;

	public bool steerWheel;

	public bool rearWheel;

	public int lastSkidmark;

	public float rotationValue;

	public Wheels()
	{
		// Starts at -1, outside any valid array index.
		lastSkidmark = -1;
	}
}
