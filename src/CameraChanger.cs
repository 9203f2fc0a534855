using UnityEngine;

/// <summary>
/// Cycles four cameras with one on-screen button; exactly one camera is enabled at a time, starting
/// with mainCamera.
/// </summary>
public class CameraChanger : MonoBehaviour {

    public GUISkin skin;
    public Camera mainCamera;
    public Camera rightCamera;
    public Camera leftCamera;
    public Camera frontCamera;
    public int whichCamera = 1;
    public Texture2D cameraTexture;

    public float originalWidth = 1280;
    public float originalHeight = 800;
    private Vector3 scale;

    public void Start ()
    {
        mainCamera.enabled = true;
        frontCamera.enabled = false;
        leftCamera.enabled = false;
        rightCamera.enabled = false;
    }
    
    public void OnGUI()
    {
        GUI.skin = skin;
        // GUI is laid out for a 1280x800 canvas and scaled to the real screen; on 2560x1600 both
        // scales are 2.
        scale.x = Screen.width / originalWidth; // calculate hor scale
        scale.y = Screen.height / originalHeight; // calculate vert scale
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        // place a button
        if (GUI.Button(new Rect(1160, 20, 100, 100), cameraTexture,"Camera"))
        {
            // Incremented before changeView, which reads 2..5 as the view to switch to.
            whichCamera++;
            changeView();
        }
        GUI.matrix = svMat; // restore matrix
    }

    public void changeView()
    {

        // Each step fires only when the previous camera is active and the counter matches, so the
        // chain advances one view per press.
        if (mainCamera.enabled && whichCamera == 2)
        {
            mainCamera.enabled = false;
            frontCamera.enabled = true;
        }

        if (frontCamera.enabled && whichCamera == 3)
        {
            frontCamera.enabled = false;
            leftCamera.enabled = true;
        }

        if (leftCamera.enabled && whichCamera == 4)
        {
            leftCamera.enabled = false;
            rightCamera.enabled = true;
        }

        if (rightCamera.enabled && whichCamera == 5)
        {
            rightCamera.enabled = false;
            mainCamera.enabled = true;
            // Wrapping back to 1 keeps the counter in step with the cycle main, front, left,
            // right.
            whichCamera = 1;
            
        }
    }
}
