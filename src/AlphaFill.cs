/*
 * After the camera renders, draws a full-screen quad with the first pass of the "Hidden/SetAlpha"
 * shader, whose material is created once and shared.
 */
using UnityEngine;

public class AlphaFill : MonoBehaviour
{
	static Material m_material = null;
	
	void OnPostRender ()
	{
		if (m_material == null) {
			m_material = new Material (Shader.Find ("Hidden/SetAlpha"));
		}
        GL.PushMatrix();
		GL.LoadOrtho();
		
		m_material.SetPass (0);
		GL.Begin (GL.QUADS);
		GL.Vertex3 (0.0f, 0.0f, 0.1f);
		GL.Vertex3 (1.0f, 0.0f, 0.1f);
		GL.Vertex3 (1.0f, 1.0f, 0.1f);
		GL.Vertex3 (0.0f, 1.0f, 0.1f);
		GL.End ();
		
		GL.PopMatrix();
	}
}
