using UnityEngine;

public class PauseBT : MonoBehaviour {

    public AudioSource ClickSound;

    
    public LevelManager levelmanager;

    public PauseBT()
    {
    }


// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {   

    if (Application.platform == RuntimePlatform.Android) // if android
    {
        foreach (Touch t in Input.touches)
        {

            // Only a touch that begins on the button counts, so a held finger does not reopen the
            // pause every frame.
            if (!((guiTexture.HitTest(t.position)) && t.phase == TouchPhase.Began)) continue;// verifie si le doigt est posé et que le bouton est touché

            levelmanager.showPause();
        }

    }
    else if (Input.GetMouseButton(0))
    {
        // The mouse path fires every frame the button is held down over the texture.
        if (guiTexture.HitTest(Input.mousePosition))
        { 
        
        levelmanager.showPause();
        }
    }
    }
} 
