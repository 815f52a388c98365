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
		// Touch devices react to any touch over the texture on every frame it is held, so
		// updateGUI can fire many times per press; elsewhere only a mouse release counts.
		if((Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android))
		{
			int i = 0;
			Touch[] touches = Input.touches;
			int len = touches.Length;
			while(i < len)
			{
				Touch t = touches[i];
				if(guiTexture.HitTest(t.position))
				{
					float pressedAlpha = 0.35f;
					Color color = guiTexture.color;
					float newAlpha;
					// Alpha is set to 0.35 and nothing here resets it, so the button stays faded
					// after the first press.
					color.a = (newAlpha = pressedAlpha);
					Color newColor;
					guiTexture.color = (newColor = color);
					sortie.updateGUI();
				}
				i++;
			}
		}
		else
			if(Input.GetMouseButtonUp(0)&&guiTexture.HitTest(Input.mousePosition))
			{
				float pressedAlpha = 0.35f;
				Color color = guiTexture.color;
				float newAlpha;
				color.a = (newAlpha = pressedAlpha);
				Color newColor;
				guiTexture.color = (newColor = color);
				sortie.updateGUI();
			}
	}
	public virtual void Main() {
	}
}
