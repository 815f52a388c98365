/*
 * Tracks ground contact for the assigned car: while this trigger overlaps a collider tagged "Sol"
 * it clears car.inTheAir, and sets it again when such a collider leaves.
 */
using UnityEngine; using UnityScript; using Boo.Lang; using System; using System.Collections;
[System.Serializable]
public class AirDetector : MonoBehaviour {
	public carMotor car;
	public int Flip;
	public int LastFlip;
	public int Flipcount;
	public GameObject player;
	public AirDetector() {
	}
	public virtual void Start() {
		player = GameObject.Find("player") as GameObject;
	}
	public virtual void OnTriggerStay(Collider other) {
		if(other.tag == "Sol")
			car.inTheAir = false;
	}
	public virtual void OnTriggerExit(Collider other) {
		if(other.tag == "Sol")
			car.inTheAir = true;
	}
	public virtual void Main() {
	}
}
