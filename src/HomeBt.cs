/*
 * Pause-menu home button: on a press it hides the pause display, clears LevelManager.gameStarted
 * and returns to "Home" through the "loading" scene. It needs a scene object named "LevelManager"
 * that carries a LevelManager component, and it looks this up in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class HomeBt : MonoBehaviour
{
	public LevelManager levelmanager;

	public virtual void Start()
	{
		levelmanager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
	}

	public virtual void Update()
	{
		int i = 0;
		Touch[] touches = Input.touches;
		int count = touches.Length;
		while (i < count)
		{
			// A touch-began and a mouse-down in the same frame can each trigger hidePause and the
			// reload.
			if (guiTexture.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Began)
			{
				Color touchColor = guiTexture.color;
				touchColor.a = 0.2f;
				guiTexture.color = touchColor;
				levelmanager.hidePause();
				unPauseAndRestart();
			}
			i++;
		}
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
		{
			Color pressedColor = guiTexture.color;
			pressedColor.a = 0.2f;
			guiTexture.color = pressedColor;
			levelmanager.hidePause();
			unPauseAndRestart();
		}
	}

	public virtual void unPauseAndRestart()
	{
		// Clearing the static gameStarted flag comes before the scene change so the next game
		// starts from a fresh state.
		LevelManager.gameStarted = false;
		GameManager.levelToLoad = "Home";
		Application.LoadLevel("loading");
	}

	public virtual void Main()
	{
	}
}
