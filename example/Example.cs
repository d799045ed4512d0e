/*
 * Wires the scripts into stub objects by hand: the main camera carries App, a second camera
 * AlphaFill, one object StillRotation, and two plain objects go to a PositionExchanger. Each frame
 * sends Update and then OnPostRender to every object in array order, with a fixed step of 0.1 s.
 * After the loop, the screenshot is made at the 640x480 size set at the start.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the Unity engine's part for the scripts: builds a small scene, plays frames until the
/// swap has finished, takes a screenshot and prints what came back.
/// </summary>
public static class Example
{
	public static void Main()
	{
		Screen.width = 640;
		Screen.height = 480;
		// Without this entry the stub's LayerMask.NameToLayer("ScreenShot") gives -1, because its
		// table holds only the built-in layers.
		LayerMask.layers["ScreenShot"] = 8;

		GameObject main = new GameObject("Main Camera");
		main.AddComponent<Camera>();
		main.AddComponent<App>();
		GameObject overlay = new GameObject("Alpha Camera");
		overlay.AddComponent<Camera>();
		overlay.AddComponent<AlphaFill>();
		GameObject upright = new GameObject("Upright");
		upright.AddComponent<StillRotation>();
		upright.transform.rotation = new Quaternion(0, 0.6f, 0, 0.8f);
		GameObject left = new GameObject("Left");
		left.transform.position = new Vector3(-2, 0, 1);
		GameObject right = new GameObject("Right");
		right.transform.position = new Vector3(2, 1, 5);

		PositionExchanger exchanger = new PositionExchanger();
		bool swapped = false;
		// This callback is the only signal that the swap is done, and setting swapped ends the
		// frame loop early.
		exchanger.OnFinishExchange = (first, second) => swapped = true;
		exchanger.Add(left);
		exchanger.Add(right);

		GameObject[] scene = { main, overlay, upright, left, right };
		Time.deltaTime = 0.1f;
		int frames = 0;
		// After the loop, frames holds the number of frames played; the cap of 100 ends the loop
		// if the callback never fires.
		for(; !swapped && frames < 100; frames++)
		{
			foreach(GameObject obj in scene)
			{
				obj.SendMessage("Update");
				obj.SendMessage("OnPostRender");
			}
		}

		RenderTexture shot = ScreenShot.MakeScreenShot();

		Console.WriteLine("swap finished: " + swapped + " after " + frames + " frames; Left at " + left.transform.position + ", Right at " + right.transform.position);
		Console.WriteLine("upright rotation kept: " + (upright.transform.rotation == Quaternion.identity));
		Console.WriteLine("quad drawn: " + (GL.mode == GL.QUADS) + ", " + string.Join(" ", GL.vertices));
		Console.WriteLine("screenshot: " + shot.width + "x" + shot.height + " " + shot.format);
	}
}
