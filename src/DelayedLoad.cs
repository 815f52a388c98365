/*
 * After a 1.5 second wait, loads the scene named in the static GameManager.levelToLoad.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DelayedLoad : MonoBehaviour
{
	public string levelToLoad;

	/// <summary>
	/// The coroutine Start runs once, when the component first starts.
	/// </summary>
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel(GameManager.levelToLoad);
	}

	public virtual void Main()
	{
	}
}
