using System;
using UnityEngine;

[Serializable]
public class ScreenCamSwitcher : MonoBehaviour
{
	public GameObject[] cameras;

	/// <summary>
	/// Shows the camera named direction and hides the others.
	/// </summary>
	public virtual void switchTo(string direction)
	{
		int i = 0;
		int count = cameras.Length;
		while (i < count)
		{
			cameras[i].SetActive(cameras[i].name == direction);
			i++;
		}
	}

	public virtual void Main()
	{
	}
}
