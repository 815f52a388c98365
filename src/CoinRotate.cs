/*
 * Spins this object about its up axis at 120 degrees per second, a full turn every three seconds.
 */
using UnityEngine; using UnityScript; using Boo.Lang; using System; using System.Collections;
[System.Serializable]
public class CoinRotate : MonoBehaviour {
	public CoinRotate() {
	}
	public virtual void Start() {
	}
	public virtual void Update() {
		transform.Rotate(Vector3.up * (Time.deltaTime * 120));
	}
	public virtual void Main() {
	}
}
