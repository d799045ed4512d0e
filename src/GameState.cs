using UnityEngine;

/// <summary>
/// Persistent flags of the game, kept in PlayerPrefs.
/// </summary>
public static class GameState
{
	/// <summary>
	/// Sets the flag under key to value unless it already holds it; true when it was set.
	/// </summary>
	public static bool SetIfNot(string key, bool value)
	{
		if(PlayerPrefs.HasKey(key) && (PlayerPrefs.GetInt(key) != 0) == value)
			return false;
		PlayerPrefs.SetInt(key, value ? 1 : 0);
		PlayerPrefs.Save();
		return true;
	}
}
