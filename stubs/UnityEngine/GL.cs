// Stand-in for the Unity engine: shaders, materials and immediate-mode drawing. Nothing is
// rendered; GL keeps the vertices of the last Begin…End so that a caller can see what was drawn.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Finds a shader that is included in the build: a *.shader file in the program's folder
        /// that declares Shader "name"; else null.
        /// </summary>
        public static Shader Find(string name)
        {
            foreach(string path in Directory.GetFiles(AppContext.BaseDirectory, "*.shader"))
            {
                if(File.ReadAllText(path).Contains("Shader \"" + name + "\""))
                    return new Shader();
            }
            return null;
        }
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
            if(shader == null)
                throw new ArgumentNullException("shader");
        }

        public void SetPass(int pass)
        {
        }
    }

    public static class GL
    {
        public const int QUADS = 7;

        public static int mode;
        public static List<Vector3> vertices = new List<Vector3>();

        public static void PushMatrix()
        {
        }

        public static void PopMatrix()
        {
        }

        public static void LoadOrtho()
        {
        }

        public static void Begin(int drawMode)
        {
            mode = drawMode;
            vertices = new List<Vector3>();
        }

        public static void Vertex3(float x, float y, float z)
        {
            vertices.Add(new Vector3(x, y, z));
        }

        public static void End()
        {
        }
    }
}
