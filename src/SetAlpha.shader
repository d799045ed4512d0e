// Writes alpha 1 over what the camera has rendered, and nothing else.
Shader "Hidden/SetAlpha"
{
	SubShader
	{
		Pass
		{
			ZTest Always
			ZWrite Off
			ColorMask A
			Color (0, 0, 0, 1)
		}
	}
}
