/*
 * Draws the car's remaining gazoline as this texture's width, one pixel per unit on a 480 pixel
 * wide screen.
 */
using UnityEngine; using UnityScript; using Boo.Lang; using System; using System.Collections;
[System.Serializable]
public class Gauge : MonoBehaviour {
	private Vector2 pivotPoint;
	private Vector2 scale;
	public carMotor carscript;
	public float gazolineleft;
	private float baseScale;
	private float newScale;
	public Gauge() {
		scale = new Vector2(1, 1);
		baseScale = 480;
	}
	public virtual void Start() {
		newScale = Screen.width / baseScale;
	}
	public virtual void Update() {
		gazolineleft = carscript.gazoline;
		Rect rect = guiTexture.pixelInset;
		// With a 960 pixel screen newScale is 2, so 50 gazoline draws 100 pixels wide.
		rect.width = gazolineleft * newScale;
		guiTexture.pixelInset = rect;
	}
	public virtual void Main() {
	}
}
