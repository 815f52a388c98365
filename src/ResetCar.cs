using UnityEngine;

public class ResetCar : MonoBehaviour {
    public Transform car;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            foreach(Touch t in Input.touches) {
                // Only a touch that begins over the button counts, so the reset runs once, not
                // every frame while touched.
                if (t.phase == TouchPhase.Began && guiTexture.HitTest(t.position)) {

                    
                    Color myc = guiTexture.color;
                     myc.a = 0.35F;
                     guiTexture.color = myc;
                    resetCAR(); 
                }
            }
        }
        else if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
        { 
        
            
                Color myc = guiTexture.color;
                 myc.a = 0.35F;
                 guiTexture.color = myc;
                resetCAR();
        }
	}

    public void resetCAR()
{
   car.rotation = Quaternion.identity;
   // The rotation is cleared first, then the car is lifted 3 units so the upright car does not
   // start inside the ground.
   car.position = new Vector3(car.position.x, car.position.y + 3, car.position.z);
}
}
