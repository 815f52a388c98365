/*
 * Rate button that opens a store page in the browser on the first touch that begins over it,
 * dimming to 0.2 alpha on that frame.
 */
using System;
using UnityEngine;

[Serializable]
public class RateBT : MonoBehaviour
{
	public bool hasclicked;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		Color color = guiTexture.color;
		color.a = 1f;
		guiTexture.color = color;
		int i = 0;
		Touch[] touches = Input.touches;
		int count = touches.Length;
		while (i < count)
		{
			// Only touch input is checked, so mouse clicks do nothing here.
			if (guiTexture.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Began)
			{
				Color touchColor = guiTexture.color;
				touchColor.a = 0.2f;
				guiTexture.color = touchColor;
				// hasclicked is never reset, so the link opens at most once for this component's
				// life.
				if (!hasclicked)
				{
					hasclicked = true;
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.pridera.gangnamhillracing");
				}
			}
			i++;
		}
	}

	public virtual void Main()
	{
	}
}
