/*
 * Drives a level menu: each press is raycast into the scene and the hit object's name picks the
 * action, starting the chosen level, sliding this menu away, revealing it, or selecting a numbered
 * level. showBT and hideBT bounce this object to (x, y) or (x2, y2) with HOTween.
 */
using UnityEngine; using UnityScript; using Boo.Lang; using System; using System.Collections;
using UnityScript.Lang; using Holoville.HOTween;
[System.Serializable]
public class LevelBT : MonoBehaviour {
	public int x;
	public int y;
	public int t;
	public int x2;
	public int y2;
	public LevelBT() {
	}
	public virtual void Update() {
		{int i = 0;
		Touch[] touches = Input.touches;
		// Action is run once per touch here and once on a mouse press, and each run itself loops
		// over all touches.
		for (; i < touches.Length; ++i) {
					Action();
				}
		}
		if(Input.GetMouseButtonDown(0))
			Action();
	}
	public virtual void Action() {
		GameObject go = GameObject.Find("Panel");
		GameObject panLevel = GameObject.Find("Panel");
		{Touch touch = default(Touch);
		int i = 0;
		Touch[] touches = Input.touches;
		// With no finger down, a mouse press takes one pass at the mouse position.
		int presses = touches.Length == 0 && Input.GetMouseButtonDown(0) ? 1 : touches.Length;
		for (; i < presses; ++i) {
					Vector3 position = Input.mousePosition;
					if (i < touches.Length) {
						touch = touches[i];
						position = touch.position;
					}
					Ray ray = Camera.main.ScreenPointToRay(position);
					RaycastHit hit = new RaycastHit();
					// Only colliders within 100 units of the camera are hit.
					if(Physics.Raycast(ray, out hit, 100))
					{
						// Start loads the scene named Level plus levelCount, so levelCount 3 loads
						// Level3.
						if(hit.collider.gameObject.name == "Start")
							Application.LoadLevel("Level" + GameManager.levelCount);
						else
							if(hit.collider.gameObject.name == "plus")
							{
							TweenParms parms = new TweenParms();
							parms.Prop("position", new Vector3(-800, 0, 0));
							parms.Ease(EaseType.EaseInOutBounce);
							Holoville.HOTween.HOTween.To(transform, 0.75f, parms);
						}
						else
							if(hit.collider.gameObject.name == "moin")
								showBT();
							else
							{
								// Any other name must parse as a number; an object named 2 selects
								// level 2 and logs score[1].
								GameManager.levelCount = UnityBuiltins.parseInt(hit.collider.gameObject.name);
								Debug.Log(GameManager.score[UnityBuiltins.parseInt(hit.collider.gameObject.name) - 1]);
							}
					}
				}
		}
	}
	public virtual void showBT() {
		gameObject.SetActive(true);
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", new Vector3(x, y, 0));
		parms.Ease(EaseType.EaseInOutBounce);
		parms.Delay(t);
		Holoville.HOTween.HOTween.To(transform, 0.75f, parms);
	}
	public virtual void hideBT() {
		gameObject.SetActive(true);
		TweenParms parms = new TweenParms();
		parms.Prop("localPosition", new Vector3(x2, y2, 0));
		parms.Ease(EaseType.EaseInOutBounce);
		// Integer division: a t of 15 gives a delay of 1.
		parms.Delay(t / 10);
		Holoville.HOTween.HOTween.To(transform, 0.75f, parms);
	}
	public virtual void Main() {
	}
}
