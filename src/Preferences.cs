using UnityEngine;

/// <summary>
/// The saved progress, kept in PlayerPrefs. Level is the level to play and counts from 1;
/// UnlockLevel is the highest open button index, so 0 opens the first.
/// </summary>
public class Preferences {

	public static readonly Preferences Instance = new Preferences ();

	public int Level {
		get { return PlayerPrefs.GetInt ("Level", 1); }
		set { PlayerPrefs.SetInt ("Level", value); }
	}

	public int UnlockLevel {
		get { return PlayerPrefs.GetInt ("UnlockLevel", 0); }
		set { PlayerPrefs.SetInt ("UnlockLevel", value); }
	}
}
