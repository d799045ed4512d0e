/*
 * Renders a camera's view into a cached RenderTexture through a hidden clone camera, limited to a
 * culling mask or a named layer. The texture and the clone live in static fields and are rebuilt
 * only when the size, format or source camera changes. Each call therefore overwrites and returns
 * the same texture.
 */
using UnityEngine;

public static class ScreenShot
{
    public static RenderTexture Make
    (
        Camera camera,
        int width, int height,
        RenderTextureFormat textureFormat,
        string layerNameForShot = "ScreenShot"
    )
    {
        // A layer name becomes a one-bit mask, so only that layer is drawn; layer 8 gives 256.
        return Make(camera, width, height, textureFormat, 1 << LayerMask.NameToLayer(layerNameForShot));
    }

    public static RenderTexture Make
    (
        Camera camera,
        int width, int height,
        RenderTextureFormat textureFormat,
        int cullingMask
    )
    {
        if
        (
            s_targetTexture == null
            ||
            s_targetTexture.format != textureFormat
            ||
            s_targetTexture.width != width
            ||
            s_targetTexture.height != height
        )
        {
            // The texture it replaces is destroyed, as the hidden camera is below.
            if(s_targetTexture != null)
                Object.Destroy(s_targetTexture);
            s_targetTexture = new RenderTexture(width, height, 16, textureFormat);
        }
        if(s_camera == null || camera.GetInstanceID() != s_cameraInstanceID)
        {
            if(s_camera != null)
            {
                Object.Destroy(s_camera.gameObject);
            }
            s_camera = new GameObject("camera_for_screen_shot").AddComponent<Camera>();
            // Kept inactive so it draws only on the explicit Render call below.
            s_camera.gameObject.SetActive(false);
            // Position, rotation and settings are copied only when the clone is created; later
            // calls with the same camera reuse that pose.
            s_camera.transform.position = camera.transform.position;
            s_camera.transform.rotation = camera.transform.rotation;
            s_camera.CopyFrom(camera);
            s_cameraInstanceID = camera.GetInstanceID();
        }
        s_camera.cullingMask = cullingMask;
        s_camera.targetTexture = s_targetTexture;
        s_camera.Render();
        return s_targetTexture;
    }

    public static RenderTexture Make
    (
        int width, int height,
        RenderTextureFormat textureFormat,
        string layerNameForShot = "ScreenShot"
    )
    {
        return Make(App.instance.GetComponent<Camera>(), width, height, textureFormat, layerNameForShot);
    }

    public static RenderTexture Make(RenderTextureFormat textureFormat, string layerNameForShot = "ScreenShot")
    {
        return Make(App.instance.GetComponent<Camera>(), App.ScreenWidth, App.ScreenHeight, textureFormat, layerNameForShot);
    }

    public static RenderTexture MakeScreenShot(string layerNameForShot = "ScreenShot")
    {
        return Make(RenderTextureFormat.ARGB32, layerNameForShot);
    }

    /// <summary>
    /// Instance ID of the camera the clone was copied from; -1 until the first shot.
    /// </summary>
    static int s_cameraInstanceID = -1;

    static RenderTexture s_targetTexture;
    static Camera s_camera;
}
