/*
 * Reports through the public right field whether the button is held this frame. Each frame it
 * resets to 0 and a faint alpha, then sets 1 and a stronger alpha if a touch or the held left
 * mouse button is over the texture.
 */
using UnityEngine;

public class RightBT : MonoBehaviour {

    public int right = 0;
	// Update is called once per frame
	void Update () {
        right = 0;

    Color color = guiTexture.color;
    color.a = 0.2F;
    guiTexture.color = color;


        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Touches in any phase count, so right stays 1 for every frame the button is held.
            foreach(Touch t in Input.touches) {
                if (guiTexture.HitTest(t.position)) {

                    
                    Color myc = guiTexture.color;
                     myc.a = 0.35F;
                     guiTexture.color = myc;
                    right = 1;  
                }
            }
        }
        else if (Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
        { 
        
            
                Color myc = guiTexture.color;
                 myc.a = 0.35F;
                 guiTexture.color = myc;
                right = 1;
        }
	}
}
