/*
 * Home button that sends the game to the "Home" scene through the "loading" scene when its GUI
 * texture is touched or clicked, dimming it to 0.2 alpha.
 */
using System;
using UnityEngine;

[Serializable]
public class HomeSimple : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		int i = 0;
		Touch[] touches = Input.touches;
		int count = touches.Length;
		while (i < count)
		{
			if (guiTexture.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Began)
			{
				Color touchColor = guiTexture.color;
				touchColor.a = 0.2f;
				guiTexture.color = touchColor;
				RestartGame();
			}
			i++;
		}
		// Runs after the touch loop, so one frame can request the load more than once.
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
		{
			Color pressedColor = guiTexture.color;
			pressedColor.a = 0.2f;
			guiTexture.color = pressedColor;
			RestartGame();
		}
	}

	public virtual void RestartGame()
	{
		GameManager.levelToLoad = "Home";
		Application.LoadLevel("loading");
	}

	public virtual void Main()
	{
	}
}
