/*
 * Checks the spline builders against a fixed four-point path. It covers
 * BezierSpline.MakeSimpleSpline's ends and midpoint, and NaturalCubicSpline's open and closed
 * curves. For those it checks the points per segment, that the curve meets the inputs, the segment
 * lengths and the tangent at a global time.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SplineTests
{
    static readonly List<Vector3> s_points = new List<Vector3>
    {
        new Vector3(0, 0, 0), new Vector3(1, 2, 0), new Vector3(3, 3, 1), new Vector3(4, 0, 2)
    };

    /// <summary>
    /// Compares within 1e-4 because spline points come from float arithmetic; SceneTests uses it
    /// too.
    /// </summary>
    internal static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-4f, expected + " expected, got " + actual);
    }

    [Fact]
    public void BezierSplineRunsFromStartToEndThroughTheHandles()
    {
        Vector3 start = new Vector3(0, 0, 0), startHandle = new Vector3(0, 4, 0);
        Vector3 end = new Vector3(4, 0, 8), endHandle = new Vector3(4, 4, 0);

        // With four steps, points[2] is t = 0.5: x is (0 + 0 + 12 + 4) / 8 = 2, y is (0 + 12 + 12
        // + 0) / 8 = 3, and z is halfway from 0 to 8.
        List<Vector3> points = BezierSpline.MakeSimpleSpline(start, startHandle, end, endHandle, 4);

        // Four steps give five points, both ends included.
        Assert.Equal(5, points.Count);
        Near(start, points[0]);
        Near(end, points[4]);
        // At t = 0.5 x and y are (p0 + 3 p1 + 3 p2 + p3) / 8; z runs linearly.
        Near(new Vector3(2, 3, 4), points[2]);
    }

    [Fact]
    public void OpenNaturalSplinePassesThroughEveryInputPoint()
    {
        // The later asserts read CubicCount, Length, NormLength, Eval and Tangent from the static
        // state this call leaves behind.
        List<Vector3> curve = NaturalCubicSpline.Curvize(s_points, 10, false);

        Assert.Equal(3, NaturalCubicSpline.CubicCount);
        // Each of the three segments gives 11 points for 10 steps, ends included, so segment i
        // starts at index i * 11.
        Assert.Equal(3 * 11, curve.Count);
        for(int i = 0; i < 3; i++)
        {
            Near(s_points[i], curve[i * 11]);
            Near(s_points[i + 1], curve[i * 11 + 10]);
            Assert.True(NaturalCubicSpline.Length(i) >= Vector3.Distance(s_points[i], s_points[i + 1]));
            // NormLength is the segment length divided by the granularity of 10, compared to five
            // decimals.
            Assert.Equal(NaturalCubicSpline.Length(i) / 10, NaturalCubicSpline.NormLength(i), 5);
        }

        // The tangent at a global time is the derivative of the cubic it falls in, at time * count - index.
        foreach(float time in new[] { 0.5f, 0.9f })
        {
            // For time 0.9 this gives cubic 2 and t about 0.7, since 0.9 * 3 = 2.7.
            int cubic = (int)(time * 3);
            float t = time * 3 - cubic;
            // A central difference over 0.02 in t; multiplying by 50 divides by that width.
            Vector3 slope = (NaturalCubicSpline.Eval(cubic, t + 0.01f) - NaturalCubicSpline.Eval(cubic, t - 0.01f)) * 50;
            Assert.True(Vector3.Distance(slope, NaturalCubicSpline.Tangent(time)) < 0.01f, slope + " expected, got " + NaturalCubicSpline.Tangent(time));
        }

        // Coincident neighbours give a segment that stays at the point.
        NaturalCubicSpline.Initialize(new List<Vector3> { s_points[0], s_points[1], s_points[1], s_points[2] }, 20, false);
        Assert.Equal(0, NaturalCubicSpline.Length(1));
        // Curvize without points reuses those set by Initialize, giving 3 segments of 21 points.
        Assert.Equal(3 * 21, NaturalCubicSpline.Curvize(20, false).Count);
    }

    [Fact]
    public void ClosedNaturalSplineEndsAtItsFirstPoint()
    {
        List<Vector3> curve = NaturalCubicSpline.Curvize(s_points, 10, true);

        // Closing adds a fourth segment, from the last point back to the first.
        Assert.Equal(4, NaturalCubicSpline.CubicCount);
        Assert.Equal(4 * 11, curve.Count);
        for(int i = 0; i < 4; i++)
            Near(s_points[i], curve[i * 11]);
        // Segment 2 ends at the last input point, index 32; segment 3 runs from there and ends at
        // the first point, the curve's last entry.
        Near(s_points[3], curve[2 * 11 + 10]);
        Near(s_points[0], curve[curve.Count - 1]);
    }
}
