using UnityEngine;

/// <summary>
/// Ranks the player among all racers every frame.
/// </summary>
public class PositionManager : MonoBehaviour {

	/// <summary>
	/// The player's race position; 1 is first.
	/// </summary>
	public static int post;

	public LapManager player;
	public LapManager[] racers;

	void Update () {
		post = player.CompareDistanceToOthers (racers);
	}
}
