/*
 * Hold-to-brake button that publishes its state each frame in brake (0 or 1) and shows 0.35 alpha
 * while pressed and 0.2 while idle.
 */
using System;
using UnityEngine;

[Serializable]
public class BrakeBt : MonoBehaviour
{
	public int brake;

	public virtual void Update()
	{
		// Cleared every frame, so brake stays 1 only while a press continues.
		brake = 0;
		Color color = guiTexture.color;
		color.a = 0.2f;
		guiTexture.color = color;
		// On Android and iPhone any touch in any phase counts, so a finger resting on the button
		// keeps braking.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			int i = 0;
			Touch[] touches = Input.touches;
			int count = touches.Length;
			while (i < count)
			{
				if (guiTexture.HitTest(touches[i].position))
				{
					Color touchColor = guiTexture.color;
					touchColor.a = 0.35f;
					guiTexture.color = touchColor;
					brake = 1;
				}
				i++;
			}
		}
		else if (Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
		{
			Color pressedColor = guiTexture.color;
			pressedColor.a = 0.35f;
			guiTexture.color = pressedColor;
			brake = 1;
		}
	}

	public virtual void Main()
	{
	}
}
