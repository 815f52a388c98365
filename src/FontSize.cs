/*
 * At start, resizes each GUIText in theText to _fontSize (16 by default) scaled by screen width
 * over _oldWidth.
 */
using UnityEngine; using UnityScript; using Boo.Lang; using System; using System.Collections;
[System.Serializable]
public class FontSize : MonoBehaviour {
	public float _oldWidth;
	public float _fontSize;
	public float Ratio;
	public GUIText[] theText;
	private float ScaledSize;
	public FontSize() {
		_fontSize = 16;
		Ratio = 20;
	}
	public virtual void Start() {
		{int i = 0;
		int count = (int)(UnityScript.Lang.Extensions.get_length((System.Array)(theText)));
		for (; i < count; ++i) {
					// For example a 960 pixel screen with _oldWidth 480 gives ratio 2 and font
					// size 32.
					Ratio = Screen.width / _oldWidth;
					ScaledSize = _fontSize * Ratio;
					theText[i].fontSize = ((int)(ScaledSize));
				}
		}
	}
	public virtual void Main() {
	}
}
