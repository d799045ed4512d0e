using UnityEngine;

/// <summary>
/// Sits on the object that holds the main Camera.
/// </summary>
public class App : MonoBehaviour
{
	void Awake()
	{
		s_instance = this;
	}

	public static App instance
	{
		get
		{
			return s_instance;
		}
	}

	public static int ScreenWidth
	{
		get
		{
			return Screen.width;
		}
	}

	public static int ScreenHeight
	{
		get
		{
			return Screen.height;
		}
	}

	private static App s_instance = null;
}
