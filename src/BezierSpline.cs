using System.Collections.Generic;
using UnityEngine;

/// <summary> 
/// Static class - don't initialize it 
/// </summary> 
public static class BezierSpline
{
	// returns spline !!!
	public static List<Vector3> MakeSimpleSpline(Vector3 startPt, Vector3 startHandle, Vector3 endPt, Vector3 endHandle, int pointCount)
	{
		// The loop runs pointCount + 1 times, so the result includes both end points; a pointCount
		// of 0 divides by zero.
		float tInvt = 1.0f / pointCount;
		
		float x0 = startPt.x;
		float y0 = startPt.y;
		float x1 = startHandle.x;
		float y1 = startHandle.y;
		float x3 = endPt.x;
		float y3 = endPt.y;
		float x2 = endHandle.x;
		float y2 = endHandle.y;
		
		List<Vector3> points = new List<Vector3>();
		
		float t = 0;
		int i = 0;
		// compute in loop each point on cubic
		while( i <= pointCount)
		{
			// Only x and y follow the Bézier curve; z is interpolated linearly from the start to
			// the end point.
			float invtime = 1.0f - t;
			
            float f0 = invtime * invtime * invtime;             // p0 factor
            float f1 = 3.0f * t * invtime * invtime;            // p1 factor
            float f2 = 3.0f * t * t * invtime;                  // p2 factor
            float f3 = t * t * t;                               // p3 factor
            float x = f0 * x0 + f1 * x1 + f2 * x2 + f3 * x3;    // calc x
            float y = f0 * y0 + f1 * y1 + f2 * y2 + f3 * y3;    // calc y
			
			points.Add( new Vector3(
            x,
            y,
            ((endPt.z - startPt.z) / pointCount) * i + startPt.z
            ) );
			
			i += 1;
			t += tInvt;
		}
		
		return points;
	}
}
