/*
 * Chase camera that, each LateUpdate, places itself behind the target. It eases toward the
 * target's yaw and toward a height above it, and pulls back further as carScript.carSpeed rises.
 * Running in LateUpdate means it reads the target's pose after every Update of that frame has
 * moved it. Start caches the starting Euler angles into x and y, and the base distance into
 * maxDistance. ClampAngle wraps an angle by one turn and clamps it.
 */
using System;
using UnityEngine;

[Serializable]
public class cameraController : MonoBehaviour
{
	public Transform target;

	private bool orbit;

	public float distance;

	private float maxDistance;

	public float height;

	public float heightDamping;

	public float rotationDamping;

	public float positionDamping;

	public float xSpeed;

	public float ySpeed;

	public int yMinLimit;

	public int yMaxLimit;

	private float x;

	private float y;

	public carMotor carScript;

	public cameraController()
	{
		distance = (float)10;
		height = (float)5;
		heightDamping = 0.5f;
		rotationDamping = (float)3;
		positionDamping = (float)1;
		xSpeed = (float)250;
		ySpeed = (float)120;
		yMinLimit = -20;
		yMaxLimit = 80;
	}

	public virtual void Start()
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		maxDistance = distance;
	}

	public virtual void LateUpdate()
	{
		// Example: carSpeed 20 with distance 10 gives 20/2 + 10 = 20 units behind the target.
		float currentDistance = carScript.carSpeed / 2f + distance;
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// The t factor scales with frame time, so with rotationDamping 3 at 60 fps each frame
		// covers about 5% of the remaining yaw; LerpAngle turns the shorter way around 360.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
		// Starts at the target and steps back along the eased yaw's forward direction; only yaw is
		// used, so target pitch and roll don't tilt the offset.
		transform.position = target.position;
		transform.position = transform.position - rotation * Vector3.forward * currentDistance;
		Vector3 position = transform.position;
		// The height comes from the eased value rather than the offset, so vertical motion lags
		// separately from rotation.
		position.y = currentHeight;
		transform.position = position;
		transform.LookAt(target);
	}

	public static float ClampAngle(float angle, float min, float max)
	{
		// Only one 360 is added or subtracted, so -400 becomes -40 before clamping, while -800
		// stays out of range until Mathf.Clamp.
		if (!(angle >= (float)-360))
		{
			angle = angle + (float)360;
		}
		if (!(angle <= (float)360))
		{
			angle = angle - (float)360;
		}
		return Mathf.Clamp(angle, min, max);
	}
}
