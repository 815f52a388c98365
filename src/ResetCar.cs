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
                // Any touch over the button counts, including held ones, so the reset repeats
                // every frame while touched.
                if (guiTexture.HitTest(t.position)) {

                    
                    Color myc = guiTexture.color;
                     myc.a = 0.35F;
                     guiTexture.color = myc;
                    resetCAR(); 
                }
            }
        }
        else if (Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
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
