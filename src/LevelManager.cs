using System;
using UnityEngine;

[Serializable]
public class LevelManager : MonoBehaviour
{
	/// <summary>
	/// Set when the level starts; the car's motor drives only while it is set.
	/// </summary>
	public static bool gameStarted;

	public bool levelFinished;

	public GameObject pausePanel;

	public GameObject crashPanel;

	/// <summary>
	/// The level being played is the one picked before it was loaded, so Restart reloads it.
	/// </summary>
	public virtual void Start()
	{
		GameManager.currentLevel = GameManager.levelCount;
		gameStarted = true;
		pausePanel.SetActive(false);
		crashPanel.SetActive(false);
	}

	public virtual void showPause()
	{
		Time.timeScale = 0f;
		pausePanel.SetActive(true);
	}

	public virtual void hidePause()
	{
		Time.timeScale = 1f;
		pausePanel.SetActive(false);
	}

	public virtual void showCrash()
	{
		crashPanel.SetActive(true);
	}

	public virtual void Main()
	{
	}
}
