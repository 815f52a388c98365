using System;
using UnityEngine;

[Serializable]
public class carMotor : MonoBehaviour
{
	public Wheels[] wheels;

	public LeftBT leftBT;

	public RightBT rightBT;

	public BrakeBt brakeBt;

	public float motorTorque;

	public float brakeTorque;

	public float steerAngle;

	/// <summary>
	/// Fuel burnt each second while the motor drives.
	/// </summary>
	public float gazolineRate;

	public float gazoline;

	public float carSpeed;

	public bool inTheAir;

	public carMotor()
	{
		motorTorque = 50f;
		brakeTorque = 100f;
		steerAngle = 30f;
		gazolineRate = 2f;
		gazoline = 100f;
	}

	/// <summary>
	/// The motor drives while the game runs, with fuel left, on the ground and with the brake off.
	/// </summary>
	public virtual void Update()
	{
		carSpeed = rigidbody.velocity.magnitude;
		bool drive = LevelManager.gameStarted && gazoline > 0f && !inTheAir && brakeBt.brake == 0;
		int i = 0;
		int count = wheels.Length;
		while (i < count)
		{
			if (wheels[i].steerWheel)
			{
				wheels[i].collider.steerAngle = (rightBT.right - leftBT.left) * steerAngle;
			}
			wheels[i].collider.motorTorque = (wheels[i].driveWheel && drive) ? motorTorque : 0f;
			wheels[i].collider.brakeTorque = brakeBt.brake * brakeTorque;
			i++;
		}
		if (drive)
		{
			gazoline = Mathf.Clamp(gazoline - gazolineRate * Time.deltaTime, 0f, gazoline);
		}
	}

	public virtual void Main()
	{
	}
}
