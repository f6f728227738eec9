using UnityEngine;

/// <summary>
/// Sets the chosen level's checkpoint total and starts the opponents when the race starts.
/// </summary>
public class SetAllForLevels : MonoBehaviour {

	public hoMove[] opponents;
	/// <summary>
	/// One checkpoint container a level, from level 1; its children are the checkpoints.
	/// </summary>
	public Transform[] checkPointsLevels;

	// Start runs after every Awake, so GamePlayUIController's reset to 0 comes first.
	void Start () {
		GamePlayUIController.totalCheckPoints = checkPointsLevels [PlayerPrefs.GetInt ("LevelNo") - 1].childCount;
	}

	public void HoMoveOn () {
		for (int i=0; i<opponents.Length; i++) {
			opponents [i].StartMove ();
		}
	}
}
