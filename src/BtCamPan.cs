/*
 * Camera button that asks camScript to switch to its direction string when pressed, showing 0.35
 * alpha while pressed and 0.2 otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class BtCamPan : MonoBehaviour
{
	public string direction;

	public ScreenCamSwitcher camScript;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Color color = guiTexture.color;
		color.a = 0.2f;
		guiTexture.color = color;
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			int i = 0;
			Touch[] touches = Input.touches;
			int count = touches.Length;
			while (i < count)
			{
				// Touches of any phase count, so switchTo is called on every frame a finger stays
				// on the button, once for each touch.
				if (guiTexture.HitTest(touches[i].position))
				{
					Color touchColor = guiTexture.color;
					touchColor.a = 0.35f;
					guiTexture.color = touchColor;
					camScript.switchTo(direction);
				}
				i++;
			}
		}
		else if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
		{
			Color pressedColor = guiTexture.color;
			pressedColor.a = 0.35f;
			guiTexture.color = pressedColor;
			camScript.switchTo(direction);
		}
	}

	public virtual void Main()
	{
	}
}
