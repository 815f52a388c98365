using UnityEngine;

public class Looping : MonoBehaviour {
    public GameObject entrer;
    public GameObject Sortie;
    public GameObject tiger;

    public Looping()
    {
    }

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerExit(Collider other)
    {
        // Leaving the trigger turns off the exit collider and re-enables the entry one, so the
        // loop is driven one way.
        Sortie.collider.active = false;
        entrer.collider.active = true;
    }
}
