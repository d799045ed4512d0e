// Stand-in for the Unity engine: cameras, render textures and layers. Nothing is rendered.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : MonoBehaviour
    {
        public int cullingMask = -1;
        public RenderTexture targetTexture;

        public void CopyFrom(Camera other)
        {
            cullingMask = other.cullingMask;
            targetTexture = other.targetTexture;
            transform.position = other.transform.position;
            transform.rotation = other.transform.rotation;
        }

        /// <summary>
        /// Draws nothing: no renderer is rebuilt.
        /// </summary>
        public void Render()
        {
        }
    }

    public enum RenderTextureFormat
    {
        ARGB32,
        ARGBHalf
    }

    public class RenderTexture : Object
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
            this.format = format;
        }

        public int width { get; private set; }
        public int height { get; private set; }
        public RenderTextureFormat format { get; private set; }
    }

    public struct LayerMask
    {
        /// <summary>
        /// Unity's built-in layers; user layers are added here, as in the Tags and Layers settings.
        /// </summary>
        public static Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 },
            { "TransparentFX", 1 },
            { "Ignore Raycast", 2 },
            { "Water", 4 },
            { "UI", 5 }
        };

        public static int NameToLayer(string layerName)
        {
            int layer;
            return layers.TryGetValue(layerName, out layer) ? layer : -1;
        }
    }
}
