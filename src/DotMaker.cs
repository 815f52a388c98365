/*
 * Calls sortie.updateGUI when the D key is released or when this GUI texture is pressed, dimming
 * the texture to alpha 0.35 on a press.
 */
using UnityEngine; using UnityScript; using Boo.Lang; using System; using System.Collections;
[System.Serializable]
public class DotMaker : MonoBehaviour {
	public TextGui sortie;
	public DotMaker() {
	}
	public virtual void Start() {
	}
	public virtual void Update() {
		if(Input.GetKeyUp("d"))
			sortie.updateGUI();
		if((Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android))
		{
			int i = 0;
			Touch[] touches = Input.touches;
			int len = touches.Length;
			while(i < len)
			{
				Touch t = touches[i];
				// HitTest runs every frame rather than on touch start, so a held finger calls
				// updateGUI each frame, once per touch over the texture.
				if(guiTexture.HitTest(t.position))
				{
					Color color = guiTexture.color;
					color.a = 0.35f;
					guiTexture.color = color;
					sortie.updateGUI();
				}
				i++;
			}
		}
		else
			if(Input.GetMouseButtonUp(0)&&guiTexture.HitTest(Input.mousePosition))
			{
				Color color = guiTexture.color;
				color.a = 0.35f;
				guiTexture.color = color;
				sortie.updateGUI();
			}
	}
	public virtual void Main() {
	}
}
