/*
 * Plays frames by hand and checks the scene scripts. It covers PositionExchanger's swap over
 * frames, at once, with zero time and with one object added twice. It also checks that
 * ScreenShot's texture takes the screen size and is reused, that AlphaFill draws a quad, and that
 * StillRotation resets the rotation.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneTests
{
    /// <summary>
    /// Sends only Update, count times, to each object in turn, using whatever Time.deltaTime the
    /// test set; OnPostRender is never sent here.
    /// </summary>
    static void Frames(int count, params GameObject[] objects)
    {
        for(int i = 0; i < count; i++)
            foreach(GameObject obj in objects)
                obj.SendMessage("Update");
    }

    [Fact]
    public void PositionExchangerSwapsOverFrames()
    {
        GameObject first = new GameObject("first"), second = new GameObject("second");
        first.transform.position = new Vector3(0, 0, 1);
        second.transform.position = new Vector3(4, 2, 3);
        // A MonoBehaviourEx already on an object runs its move.
        first.AddComponent<MonoBehaviourEx>();
        List<string> calls = new List<string>();
        PositionExchanger exchanger = new PositionExchanger();
        exchanger.OnAdd = obj => calls.Add("add " + obj.name);
        exchanger.OnStartExchange = (a, b) => calls.Add("start " + a.name + " " + b.name);
        exchanger.OnFinishExchange = (a, b) => calls.Add("finish " + a.name + " " + b.name);
        Time.deltaTime = 0.25f;

        exchanger.Add(first);
        exchanger.Add(second);
        Frames(2, first, second);
        // After two quarter-second frames the first object is halfway from (0, 0, 1) toward (4, 2,
        // 1), so the move here is linear and lasts one second.
        SplineTests.Near(new Vector3(2, 1, 1), first.transform.position);
        // By now add, add and start have been reported, but not finish.
        Assert.Equal(3, calls.Count);
        Frames(2, first, second);

        Assert.Equal(new[] { "add first", "add second", "start first second", "finish first second" }, calls);
        // Each object takes the other's x and y but keeps its own z: first ends at (4, 2, 1),
        // second at (0, 0, 3).
        SplineTests.Near(new Vector3(4, 2, 1), first.transform.position);
        SplineTests.Near(new Vector3(0, 0, 3), second.transform.position);
        Assert.False(exchanger.HaveFirstObject);
    }

    [Fact]
    public void PositionExchangerSwapsAtOnceWithANegativeTimeAndAtTheFirstFrameWithZero()
    {
        GameObject first = new GameObject("first"), second = new GameObject("second");
        first.transform.position = new Vector3(1, 0, 0);
        int finished = 0;
        PositionExchanger exchanger = new PositionExchanger();
        exchanger.OnFinishExchange = (a, b) => finished++;

        // A negative time makes the swap finish inside the second Add, with no frame played.
        exchanger.TimeOfExchange = -1;
        exchanger.Add(first);
        exchanger.Add(second);
        Assert.Equal(1, finished);
        Assert.Equal(Vector3.zero, first.transform.position);

        // With zero time the swap waits for the first frame, which moves first back to (1, 0, 0),
        // where second was left by the earlier swap.
        exchanger.TimeOfExchange = 0;
        exchanger.Add(first);
        exchanger.Add(second);
        Assert.Equal(Vector3.zero, first.transform.position);
        Frames(1, first, second);
        Assert.Equal(2, finished);
        Assert.Equal(new Vector3(1, 0, 0), first.transform.position);
    }

    [Fact]
    public void PositionExchangerNeedsTwoDifferentObjects()
    {
        GameObject only = new GameObject("only");
        bool started = false;
        PositionExchanger exchanger = new PositionExchanger();
        exchanger.OnStartExchange = (a, b) => started = true;

        exchanger.Add(only);
        // The same object added twice starts no swap and stays the waiting first object.
        exchanger.Add(only);

        Assert.False(started);
        Assert.True(exchanger.HaveFirstObject);
    }

    [Fact]
    public void ScreenShotRendersTheAppCameraAtTheScreenSize()
    {
        GameObject main = new GameObject("main");
        main.AddComponent<Camera>();
        main.AddComponent<App>();
        Screen.width = 320;
        Screen.height = 200;

        RenderTexture shot = ScreenShot.MakeScreenShot();
        Assert.Equal(320, shot.width);
        Assert.Equal(200, shot.height);
        Assert.Equal(RenderTextureFormat.ARGB32, shot.format);
        // A second MakeScreenShot returns the same texture object, while Make with another size or
        // format gives a new one.
        Assert.Same(shot, ScreenShot.MakeScreenShot());

        RenderTexture smaller = ScreenShot.Make(100, 50, RenderTextureFormat.ARGB32);
        Assert.NotSame(shot, smaller);
        Assert.Equal(100, smaller.width);
        Assert.NotSame(smaller, ScreenShot.Make(100, 50, RenderTextureFormat.ARGBHalf));
    }

    [Fact]
    public void AlphaFillDrawsAQuadOverTheViewport()
    {
        GameObject camera = new GameObject("camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AlphaFill>();

        camera.SendMessage("OnPostRender");

        Assert.Equal(GL.QUADS, GL.mode);
        // The quad covers the unit square of the orthographic view at depth 0.1, corners
        // counter-clockwise from the bottom left; GL.vertices holds only the last Begin's
        // vertices.
        Assert.Equal(new[] { new Vector3(0, 0, 0.1f), new Vector3(1, 0, 0.1f), new Vector3(1, 1, 0.1f), new Vector3(0, 1, 0.1f) }, GL.vertices);
    }

    [Fact]
    public void StillRotationKeepsTheObjectUpright()
    {
        GameObject obj = new GameObject("upright");
        obj.AddComponent<StillRotation>();
        // The rotation is set after Awake has run, so only the single Update can restore the
        // identity.
        obj.transform.rotation = new Quaternion(0, 0.6f, 0, 0.8f);

        Frames(1, obj);

        Assert.True(obj.transform.rotation == Quaternion.identity);
    }
}
