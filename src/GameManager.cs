using UnityEngine;

/// <summary>
/// Game-wide state that the shop and the labels read. The banked points, the saved top rank and
/// super dash live in PlayerPrefs, so they last between runs as the bought flags do.
/// </summary>
public static class GameManager {

	/// <summary>The points of the current run.</summary>
	public static int totalPoints;

	/// <summary>The banked points.</summary>
	public static int totalPointsSetGet {
		get { return PlayerPrefs.GetInt("totalPoints"); }
		set { PlayerPrefs.SetInt("totalPoints", value); }
	}

	/// <summary>The saved top rank, the entry that label "1" shows.</summary>
	public static int highestScore {
		get { return PlayerPrefs.GetInt("highScore0"); }
	}

	public static int superDash {
		get { return PlayerPrefs.GetInt("superDash"); }
		set { PlayerPrefs.SetInt("superDash", value); }
	}

	// Each queue starts one step back from the first value that the shop queues.
	public static float curBirdHealth = 3, nextBirdHealth = 4;
	public static float curBirdAgi = .65f, nextBirdAgi = .6f;
	public static float curquickEvadeInterval = .45f, nextquickEvadeInterval = .4f;
	public static float curbombDropInterval = .2f, nextbombDropInterval = .15f;

	/// <summary>On (1) when never set.</summary>
	public static bool isSound(){
		return PlayerPrefs.GetInt("sound", 1) == 1;
	}
}
