/*
 * Scene-load button: a press on its GUI texture dims it and sends the game to SceneToLoad by way
 * of the "loading" scene.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class BT_Play : MonoBehaviour
{
	public string SceneToLoad;

	public AudioSource ClickSound;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Alpha goes back to full at the start of each frame, so the dimmed look lasts only for
		// frames that have a press.
		Color color = guiTexture.color;
		color.a = 1f;
		guiTexture.color = color;
		// A held mouse button fires on every frame it stays over the texture, while touches fire
		// only in their Began phase.
		if (Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
		{
			Color pressedColor = guiTexture.color;
			pressedColor.a = 0.1f;
			guiTexture.color = pressedColor;
			ChargeScene(SceneToLoad);
		}
		int i = 0;
		Touch[] touches = Input.touches;
		int count = touches.Length;
		while (i < count)
		{
			if (guiTexture.HitTest(touches[i].position) && touches[i].phase == TouchPhase.Began)
			{
				Color touchColor = guiTexture.color;
				touchColor.a = 0.1f;
				guiTexture.color = touchColor;
				ChargeScene(SceneToLoad);
			}
			i++;
		}
	}

	/// <summary>
	/// Restores timeScale to 1, plays the click and stores SceneToLoad in GameManager.levelToLoad,
	/// which the "loading" scene flow reads.
	/// </summary>
	public virtual void ChargeScene(string levelToLoad)
	{
		Debug.Log("Chargement sCENE " + SceneToLoad);
		Time.timeScale = 1f;
		ClickSound.Play();
		GameManager.levelToLoad = SceneToLoad;
		Application.LoadLevel("loading");
	}

	public virtual void Main()
	{
	}
}
