/*
 * Acts as a hold button: each frame left is reset to 0 and the texture to alpha 0.2, then set to 1
 * and alpha 0.35 while a touch or held mouse button is over it.
 */
using UnityEngine; using UnityScript; using Boo.Lang; using System; using System.Collections;
[System.Serializable]
public class LeftBT : MonoBehaviour {
	public int left;
	public LeftBT() {
	}
	public virtual void Update() {
		left = 0;
		Color color = guiTexture.color;
		color.a = 0.2f;
		guiTexture.color = color;
		if((Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android))
		{
			int i = 0;
			Touch[] touches = Input.touches;
			int len = touches.Length;
			while(i < len)
			{
				Touch touch = touches[i];
				// Any single touch over the button is enough; several touches still leave left at
				// 1.
				if(guiTexture.HitTest(touch.position))
				{
					Color pressedColor = guiTexture.color;
					pressedColor.a = 0.35f;
					guiTexture.color = pressedColor;
					left = 1;
				}
				i++;
			}
		}
		else
			if(Input.GetMouseButton(0)&&guiTexture.HitTest(Input.mousePosition))
			{
				Color pressedColor = guiTexture.color;
				pressedColor.a = 0.35f;
				guiTexture.color = pressedColor;
				left = 1;
			}
	}
	public virtual void Main() {
	}
}
