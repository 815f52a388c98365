/*
 * Fits a GUITexture to the current screen once at start, treating the pixel inset set in the
 * inspector as laid out for a 480 by 320 screen. The object named Background is stretched to cover
 * the whole screen. Any other texture has its width and position scaled, and its height derived
 * from the new width so its aspect ratio is kept.
 */
using UnityEngine;

public class ResizeGUI : MonoBehaviour {

    public int imageWidth;
    public int imageHeight;

    public int imageX;
    public int imageY;
	// Use this for initialization
	void Start () {
        // Zeroing the scale leaves the pixel inset alone to decide the drawn size.
        transform.localScale = new Vector4(0, 0, 0, 0);

        imageWidth = (int)guiTexture.pixelInset.width;
        imageHeight = (int)guiTexture.pixelInset.height;
        imageX = (int)guiTexture.pixelInset.x;
        imageY = (int)guiTexture.pixelInset.y;

        if (name == "Background")
        {
            int tmpWidthI = Screen.width;
            Rect insetWI = guiTexture.pixelInset;
            insetWI.width = tmpWidthI;
            guiTexture.pixelInset = insetWI;
            int tmpHeightI = Screen.height;
            Rect insetHI = guiTexture.pixelInset;
            insetHI.height = tmpHeightI;
            guiTexture.pixelInset = insetHI;

            // Offsetting by minus half the screen size centres the full-screen rectangle on the
            // object's position.
            int tmpXI = -Screen.width / 2;
            Rect insetXI = guiTexture.pixelInset;
            insetXI.x = tmpXI;
            guiTexture.pixelInset = insetXI;
            int tmpYI = -Screen.height / 2;
            Rect insetYI = guiTexture.pixelInset;
            insetYI.y = tmpYI;
            guiTexture.pixelInset = insetYI;
            

            

        }
        else
        {
            // Example: on a 960-wide screen, an inset 100 wide becomes 960*100/480 = 200, and a
            // height of 50 then becomes 200*50/100 = 100.
            int tmpWidth = Screen.width * imageWidth / 480;
            Rect insetW = guiTexture.pixelInset;
            insetW.width = tmpWidth;
            guiTexture.pixelInset = insetW;
            float tmpHeight = guiTexture.pixelInset.width * imageHeight / imageWidth; ;
            Rect insetH = guiTexture.pixelInset;
            insetH.height = tmpHeight;
            guiTexture.pixelInset = insetH;

            int tmpX = Screen.width * imageX / 480;
            Rect insetX = guiTexture.pixelInset;
            insetX.x = tmpX;
            guiTexture.pixelInset = insetX;
            // Y is scaled against the 320-pixel reference height, not 480.
            int tmpY = Screen.height * imageY / 320;
            Rect insetY = guiTexture.pixelInset;
            insetY.y = tmpY;
            guiTexture.pixelInset = insetY;

            
        }



    }
}
