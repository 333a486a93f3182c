/*
 * Rescales each GUI-tagged GUITexture's inset from an 800x480 layout to the current screen once in
 * Awake, keeping both scale factors in static fields.
 */
using UnityEngine;

public class AdjustGui : MonoBehaviour {

    public static float xScale;
    public static float yScale;

    void Awake()
    {
        xScale = Screen.width / 800f;
        yScale = Screen.height / 480f;

        GameObject[] gos = GameObject.FindGameObjectsWithTag("GUI");
        foreach (GameObject go in gos)
        {
            GUITexture gt = go.GetComponent<GUITexture>();
            if (gt)
            {
                AdjustGuiTexture(gt);
            }
        }
    }

    void Update()
    {
        
    }


    void AdjustGuiTexture (GUITexture guiTexture) {
        Rect r = guiTexture.pixelInset;

        bool isArm = (guiTexture.name.StartsWith("Arm"));
        // Square insets and textures named with Arm scale height by xScale, like width, so they
        // keep their shape; on 1600x720 a 64x64 inset becomes 128x128, not 128x96.
        if (r.width == r.height || isArm)
        {
            r.height *= xScale;
        }
        else {
            r.height *= yScale;
        }

        r.x *= xScale;
        r.y *= yScale;
        r.width *= xScale;

        if (r.width < 1f) r.width = 1f;
        if (r.height < 1f) r.height = 1f;
        guiTexture.pixelInset = r;
    }
}
