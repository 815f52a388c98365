/*
 * When this trigger touches an object tagged Sol, ends the run, but only once and only before the
 * level is finished. It marks the crash, clears the shared started flag, shows the crash screen
 * and spawns a blood effect here.
 */
using UnityEngine;

public class RoofCollide : MonoBehaviour {
    public LevelManager levelmanager;
    public bool crashed = false;

    public RoofCollide()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Sol")
          
        
        {
            if (crashed == false && levelmanager.levelFinished == false)
            {
                Debug.Log("Collision SOL");
               crashed = true;
                LevelManager.gameStarted = false;
                levelmanager.showCrash();

                GameObject effectPrefab = (GameObject)Resources.Load("CFX2_Blood_Add");
                GameObject effect = (GameObject)GameObject.Instantiate(effectPrefab);
                effect.transform.position = transform.position;

            }
        }
    }
}
