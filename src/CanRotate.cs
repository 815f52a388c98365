/*
 * Turns this object about its forward axis at 72 degrees per second, one full turn every five
 * seconds.
 */
using UnityEngine; using UnityScript; using Boo.Lang; using System; using System.Collections;
[System.Serializable]
public class CanRotate : MonoBehaviour {
	public CanRotate() {
	}
	public virtual void Start() {
	}
	public virtual void Update() {
		transform.Rotate(Vector3.forward * (Time.deltaTime * 72));
	}
	public virtual void Main() {
	}
}
