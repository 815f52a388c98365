/*
 * Spins this object about its up axis at speed degrees per second, 90 unless changed, scaled by
 * frame time.
 */
using UnityEngine; using UnityScript; using Boo.Lang; using System; using System.Collections;
[System.Serializable]
public class AutoRot : MonoBehaviour {
	public int speed;
	public AutoRot() {
		speed = 90;
	}
	public virtual void Start() {
	}
	public virtual void Update() {
		transform.Rotate(Vector3.up, Time.deltaTime * speed);
	}
	public virtual void Main() {
	}
}
