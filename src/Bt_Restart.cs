/*
 * Restart button that reloads the current level, or "EndGame" after level 31, through the
 * "loading" scene. The hasclicked flag lets ChargeScene start a load only once.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Bt_Restart : MonoBehaviour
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
		if (Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
		{
			Color pressedColor = guiTexture.color;
			pressedColor.a = 0.1f;
			guiTexture.color = pressedColor;
			ChargeScene();
		}
		int i = 0;
		Touch[] touches = Input.touches;
		int count = touches.Length;
		while (i < count)
		{
			// On the touch path an interstitial is requested before the reload; the mouse path
			// skips it.
			if (guiTexture.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Began)
			{
				ChartBoostAndroid.showInterstitial(null);
				Color touchColor = guiTexture.color;
				touchColor.a = 0.1f;
				guiTexture.color = touchColor;
				ChargeScene();
			}
			i++;
		}
	}

	/// <summary>
	/// The scene name comes from GameManager.currentLevel; for example, 5 gives "Level5" and 31
	/// gives "EndGame". timeScale is reset to 1 so the next scene runs unpaused.
	/// </summary>
	public virtual void ChargeScene()
	{
		string text = null;
		if (!hasclicked)
		{
			hasclicked = true;
			if (GameManager.currentLevel == 31)
			{
				text = "EndGame";
			}
			else
			{
				text = "Level" + GameManager.currentLevel;
				Debug.Log("Je charge le level " + GameManager.currentLevel);
			}
			Time.timeScale = 1f;
			GameManager.levelToLoad = text;
			Application.LoadLevel("loading");
		}
	}

	public virtual void Main()
	{
	}
}
