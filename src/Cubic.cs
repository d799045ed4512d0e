using UnityEngine;

/// <summary>
/// One segment of a spline: a + b t + c t² + d t³ for t in [0, 1].
/// </summary>
public class Cubic
{
	private Vector3 m_a, m_b, m_c, m_d;
	private float m_granularity;
	private float m_length = 0;

	public Cubic(Vector3 a, Vector3 b, Vector3 c, Vector3 d, float granularity)
	{
		m_a = a;
		m_b = b;
		m_c = c;
		m_d = d;
		m_granularity = granularity;

		// The arc length is summed over granularity equal steps of t.
		Vector3 previous = Eval(0);
		for (int i = 1; i <= granularity; i++)
		{
			Vector3 current = Eval(i / granularity);
			m_length += Vector3.Distance(previous, current);
			previous = current;
		}
	}

	public Vector3 Eval(float t)
	{
		return m_a + (m_b + (m_c + m_d * t) * t) * t;
	}

	public Vector3 Tangent(float t)
	{
		return m_b + m_c * (2.0f * t) + m_d * (3.0f * t * t);
	}

	public float Length
	{
		get
		{
			return m_length;
		}
	}

	public float NormLength
	{
		get
		{
			return m_length / m_granularity;
		}
	}
}
