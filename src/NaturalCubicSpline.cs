using UnityEngine;
using System.Collections.Generic;

/// <summary> 
/// Static class - don't initialize it 
/// </summary> 
public static class NaturalCubicSpline
{
	// list of cubic splines
	private static List<Cubic> mCubics = new List<Cubic>();
	
	// fill Cubics with points from array
	private static void Compile(
		ref List<Vector3> theInput,
		float granularity
		)
	{
		// Needs at least two points: with fewer, n is below 1 and the indexing of theInput[1] or
		// Px[n-1] fails.
		int n = theInput.Count -1;
		
		Vector3[] Px = new Vector3[n+1];
		Vector3[] Py = new Vector3[n+1];
		Vector3[] u = new Vector3[n+1];
		
		
		// left most segment
		Px[0] = new Vector3(0.5f, 0.5f, 0.5f);

		// internal segments
		for (int i = 1; i < n; i++)
		{
			// Forward sweep of the tridiagonal solve for a natural spline; with Px[0] = 0.5 the
			// next factor is 1/(4-0.5) ≈ 0.2857, and the values stay between 0.25 and 0.5.
			Px[i].x = 1.0f / (4.0f - Px[i-1].x);
			Px[i].y = 1.0f / (4.0f - Px[i-1].y);
			Px[i].z = 1.0f / (4.0f - Px[i-1].z);
		}
		
		// right most segment
		Px[n].x = 1.0f / (2.0f - Px[n-1].x);
		Px[n].y = 1.0f / (2.0f - Px[n-1].y);
		Px[n].z = 1.0f / (2.0f - Px[n-1].z);
		
		// left most segment
		Py[0].x = 3.0f * (theInput[1].x - theInput[0].x) * Px[0].x;
		Py[0].y = 3.0f * (theInput[1].y - theInput[0].y) * Px[0].y;
		Py[0].z = 3.0f * (theInput[1].z - theInput[0].z) * Px[0].z;
		
		// internal segments
		for (int i=1; i < n; i++)
		{
			Py[i].x = (3.0f * (theInput[i+1].x - theInput[i-1].x) - Py[i-1].x) * Px[i].x;
			Py[i].y = (3.0f * (theInput[i+1].y - theInput[i-1].y) - Py[i-1].y) * Px[i].y;
			Py[i].z = (3.0f * (theInput[i+1].z - theInput[i-1].z) - Py[i-1].z) * Px[i].z;
		}	
		
		// right most segment
		Py[n].x = (3.0f * (theInput[n].x - theInput[n-1].x) - Py[n-1].x) * Px[n].x;
		Py[n].y = (3.0f * (theInput[n].y - theInput[n-1].y) - Py[n-1].y) * Px[n].y;
		Py[n].z = (3.0f * (theInput[n].z - theInput[n-1].z) - Py[n-1].z) * Px[n].z;
		
		// set u
		u[n] = Py[n];
		
		// calculate u values
		for (int i = n-1; i >= 0; i--)
		{
			// Back substitution gives u, the first derivative at each input point, shared by the
			// segments on either side of it.
			u[i] = Py[i] - Vector3.Scale( Px[i], u[i+1] );
		}	
		
		// create cubic polynomials
		for (int i = 0; i < n; i++)
		{
			// Coincident neighbours get a constant cubic so that a segment of zero length stays at
			// the point instead of overshooting.
			if( theInput[i] == theInput[i+1] )
			{
				mCubics.Add(new Cubic(
					theInput[i],
					Vector3.zero,
					Vector3.zero,
					Vector3.zero,
					granularity
					));
			}
			else
			{
				Vector3 a = theInput[i];
				Vector3 b = u[i];
				// Hermite form on t in [0,1]: a + b t + c t² + d t³ matches both end positions and
				// the derivatives u[i] and u[i+1].
				Vector3 c = new Vector3(
					3.0f * (theInput[i+1].x - theInput[i].x) - 2.0f * u[i].x - u[i+1].x,
					3.0f * (theInput[i+1].y - theInput[i].y) - 2.0f * u[i].y - u[i+1].y,
					3.0f * (theInput[i+1].z - theInput[i].z) - 2.0f * u[i].z - u[i+1].z
					);
				Vector3 d = new Vector3(
					2.0f * (theInput[i].x - theInput[i+1].x) + u[i].x + u[i+1].x,
					2.0f * (theInput[i].y - theInput[i+1].y) + u[i].y + u[i+1].y,
					2.0f * (theInput[i].z - theInput[i+1].z) + u[i].z + u[i+1].z
					);
				
				// Cubics are appended to the shared static list, so Initialize must clear it
				// before every compile.
				mCubics.Add(new Cubic(a, b, c, d, granularity ));
			}
		}
	}
	
	// for closed spline only!
	private static void CompileClosed(
		ref List<Vector3> theInput,
		float granularity
		)
	{
		// Needs at least three points: n-1 is used as an index, and w[1] or q[1] fail when n is 0.
		int n = theInput.Count -1;
		
		Vector3[] w = new Vector3[n+1];
		Vector3[] q = new Vector3[n+1];
		Vector3[] a = new Vector3[n+1];
		Vector3[] u = new Vector3[n+1];
		
		// The cyclic system wraps the last point onto the first, so w carries the corner term that
		// a plain tridiagonal sweep cannot hold.
		w[1].x = w[1].y = w[1].z = 0.25f;
		q[1].x = q[1].y = q[1].z = 0.25f;
		a[0].x = 0.25f * 3.0f * (theInput[1].x - theInput[n].x);
		a[0].y = 0.25f * 3.0f * (theInput[1].y - theInput[n].y);
		a[0].z = 0.25f * 3.0f * (theInput[1].z - theInput[n].z);

		// m and k collect the last row of the eliminated cyclic matrix; sf flips sign and shrinks
		// by q at every step.
		Vector3 m  = new Vector3(4.0f, 4.0f, 4.0f);
		Vector3 k  = new Vector3(
		                         3.0f * (theInput[0].x - theInput[n-1].x),
		                         3.0f * (theInput[0].y - theInput[n-1].y),
		                         3.0f * (theInput[0].z - theInput[n-1].z)
		                         );
		Vector3 sf = Vector3.one;
		
		// decomposition
		for (int i = 1; i < n; i++)
		{
			q[i+1].x = 1.0f / (4.0f - q[i].x);
			q[i+1].y = 1.0f / (4.0f - q[i].y);
			q[i+1].z = 1.0f / (4.0f - q[i].z);

			w[i+1] = Vector3.Scale(-q[i+1], w[i]);

			a[i].x = q[i+1].x * (3.0f * (theInput[i+1].x - theInput[i-1].x) - a[i-1].x);
			a[i].y = q[i+1].y * (3.0f * (theInput[i+1].y - theInput[i-1].y) - a[i-1].y);
			a[i].z = q[i+1].z * (3.0f * (theInput[i+1].z - theInput[i-1].z) - a[i-1].z);

			m  -= Vector3.Scale(sf, w[i]);
			k  -= Vector3.Scale(sf, a[i-1]);
			sf  = Vector3.Scale(-q[i], sf);
		}
		// decomposition end
		m -= Vector3.Scale(sf + Vector3.one, q[n] + w[n]);
		a[n] = k - Vector3.Scale(sf + Vector3.one, a[n-1]);
		
		// The last derivative is solved first, because every earlier u[i] depends on it through
		// the w term.
		u[n].x = a[n].x / m.x;
		u[n].y = a[n].y / m.y;
		u[n].z = a[n].z / m.z;

		u[n-1] = a[n-1] - Vector3.Scale(q[n] + w[n], u[n]);
	
		for (int i = n-2; i >= 0; i--)
		{
			u[i] = a[i] - Vector3.Scale(q[i+1], u[i+1]) - Vector3.Scale(w[i+1], u[n]);
		}
		
		// create cubic polynomials
		for (int i = 0; i < n; i++)
		{
			if(theInput[i] == theInput[i+1])
			{
				mCubics.Add(new Cubic(
					theInput[i],
					Vector3.zero,
					Vector3.zero,
					Vector3.zero,
					granularity
					));
				continue;
			}
			else
			{
				Vector3 na = theInput[i];
				Vector3 nb = u[i];
				Vector3 nc = new Vector3(
					3.0f * (theInput[i+1].x - theInput[i].x) - 2.0f * u[i].x - u[i+1].x,
					3.0f * (theInput[i+1].y - theInput[i].y) - 2.0f * u[i].y - u[i+1].y,
					3.0f * (theInput[i+1].z - theInput[i].z) - 2.0f * u[i].z - u[i+1].z
					);
				Vector3 nd = new Vector3(
					2.0f * (theInput[i].x - theInput[i+1].x) + u[i].x + u[i+1].x,
					2.0f * (theInput[i].y - theInput[i+1].y) + u[i].y + u[i+1].y,
					2.0f * (theInput[i].z - theInput[i+1].z) + u[i].z + u[i+1].z
					);
			
				mCubics.Add(new Cubic(na, nb, nc, nd, granularity ));
			}
		}

		Debug.Log(n);
		// The extra segment runs from the last point back to the first and closes the loop, so a
		// closed spline has one more cubic than an open one.
		Vector3 na1 = theInput[n];
		Vector3 nb1 = u[n];
		Vector3 nc1 = new Vector3(
		                             3.0f * (theInput[0].x - theInput[n].x) - 2.0f * u[n].x - u[0].x,
		                             3.0f * (theInput[0].y - theInput[n].y) - 2.0f * u[n].y - u[0].y,
		                             3.0f * (theInput[0].z - theInput[n].z) - 2.0f * u[n].z - u[0].z
		                             );
		
		Vector3 nd1 = new Vector3(
		                             2.0f * (theInput[n].x - theInput[0].x) + u[n].x + u[0].x,
		                             2.0f * (theInput[n].y - theInput[0].y) + u[n].y + u[0].y,
		                             2.0f * (theInput[n].z - theInput[0].z) + u[n].z + u[0].z
		                             );
		
		mCubics.Add(new Cubic(na1, nb1, nc1, nd1, granularity ));
	}

	// public methods

	/// <summary> 
	/// Initialize using the supplied parameters 
	/// </summary> 
	public static void Initialize(
		List<Vector3> inPoints,
		float granularity, bool closed
		)
	{
		// The cubic list is static and shared, so each call replaces any spline built earlier.
		mCubics.Clear();
		if(closed)
		{
			CompileClosed(ref inPoints, granularity );
		}
		else
		{
			Compile(ref inPoints, granularity);
		}
	}

	/// <summary> 
	/// Curvizes the spline if it's initialized 
	/// </summary> 
	public static List<Vector3> Curvize(float granularity, bool closed)
	{
		// init list
		List<Vector3> outPoints = new List<Vector3>();
		// With granularity 10 each cubic gives 11 samples, t = 0, 0.1, … 1, and the shared end
		// points appear twice.
		
		// fill
		for (int i = 0; i < CubicCount; i++)
		{
			for (int sample = 0; sample <= granularity; sample++)
			{
				outPoints.Add( Eval(i, sample / granularity) ); 
			}
		}
		return outPoints;
	}
	
	public static List<Vector3> Curvize(
        List<Vector3> inPoints,
        float granularity, bool closed
		)
	{
		Initialize(inPoints, granularity, closed );
		// Rebuilds the shared static spline, then samples it.
		return Curvize(granularity, closed);
	}

	/// <summary> 
	/// Number of cubic splines in this spline 
	/// </summary> 
	public static int CubicCount 
	{
		get
		{
			return mCubics.Count;
		}
	}
	
	/// <summary> 
	/// Evaluate the spline 
	/// </summary> 
	public static Vector3 Eval(int cubic, float time)
	{
		return mCubics[cubic].Eval(time);
	}
	
	/// <summary> 
	/// Returns the tangent 
	/// </summary> 
	public static Vector3 Tangent(float time)
	{
		// Maps a global time in [0,1] onto a cubic index and its local time; with 5 cubics, time 0.5
		// is cubic 2 at 0.5, and time 1 is the end of the last cubic.
		int cubic = System.Math.Min((int)(mCubics.Count * time), mCubics.Count - 1);
		return mCubics[cubic].Tangent (mCubics.Count * time - cubic);
	}
	
	/// <summary> 
	/// Returns the length of a particular cubic 
	/// </summary> 
	public static float Length(int cubic)
	{
		return mCubics[cubic].Length;
	}
	
	/// <summary> 
	/// returns the normalized length of a particualar cubic curve 
	/// </summary> 
	public static float NormLength(int cubic)
	{
		return mCubics[cubic].NormLength;
	}
}
