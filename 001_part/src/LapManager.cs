/*
 * Follows one car around the level's waypoints and ranks it against the other cars. Awake loads
 * the waypoints for the stored level from the children of L1cols to L5cols, in child order. Update
 * turns the wrong-way sign on or off against the next waypoint and calls CheckWaypoint. That
 * method moves on to the next waypoint within 20 units and counts a lap after the last waypoint.
 * When the lap count reaches TotalLaps, the Player in first place calls Win. Any other car
 * reaching that point calls Failed, which ends the player's race. CompareDistanceToOthers gives a
 * place counted from 1.
 */
using UnityEngine;

public class LapManager : MonoBehaviour 
{
	public int TotalLaps;
	public int lvlNo;

	public int CurrentLap;
	public Transform[] TotalWaypoints;

	public int CurrentWaypointnumber;
	public GameObject CurrentWaypoint;

	public GameObject wrongWay;
	public Transform target;
	void Awake () {

		lvlNo = PlayerPrefs.GetInt ("LevelNo");

		if (lvlNo == 1) {

			TotalWaypoints = new Transform[L1cols.childCount];
			
			for (int i=0; i<TotalWaypoints.Length; i++) {
				
				TotalWaypoints [i] = L1cols.GetChild (i).transform;
				Debug.Log (L1cols.GetChild (i).transform.name);
			}

		}

		if (lvlNo == 2) {
			
			TotalWaypoints = new Transform[L2cols.childCount];
			
			for (int i=0; i<TotalWaypoints.Length; i++) {
				
				TotalWaypoints [i] = L2cols.GetChild (i).transform;
				Debug.Log (L2cols.GetChild (i).transform.name);
			}
			
		}

		if (lvlNo == 3) {
			
			TotalWaypoints = new Transform[L3cols.childCount];
			
			for (int i=0; i<TotalWaypoints.Length; i++) {
				
				TotalWaypoints [i] = L3cols.GetChild (i).transform;
				Debug.Log (L3cols.GetChild (i).transform.name);
			}
			
		}

		if (lvlNo == 4) {
			
			TotalWaypoints = new Transform[L4cols.childCount];
			
			for (int i=0; i<TotalWaypoints.Length; i++) {
				
				TotalWaypoints [i] = L4cols.GetChild (i).transform;
				Debug.Log (L4cols.GetChild (i).transform.name);
			}
			
		}

		if (lvlNo == 5) {
			
			TotalWaypoints = new Transform[L5cols.childCount];
			
			for (int i=0; i<TotalWaypoints.Length; i++) {
				
				TotalWaypoints [i] = L5cols.GetChild (i).transform;
				Debug.Log (L5cols.GetChild (i).transform.name);
			}
			
		}
	}

	public Transform L1cols, L2cols, L3cols, L4cols, L5cols;
	// Use this for initialization
	void Start () 
	{
		Debug.Log(CurrentWaypointnumber+" :kjhg");
		CurrentWaypoint= TotalWaypoints[CurrentWaypointnumber].gameObject;

		target = this.transform;
	}


	void Update ()
	{
		if (wrongWay) {
			Vector3 targetDir = TotalWaypoints [CurrentWaypointnumber].position - target.position;
			Vector3 forward = target.forward;
			var angle = Vector3.Angle (targetDir, forward);

			if (!GameFlagsManager.IsGameSucceed) {
				if (!GameFlagsManager.IsGameFailed) {
					// Vector3.Angle returns 0 to 180. So the sign shows only when the car faces
					// more than 120 degrees away from the next waypoint, while isTime is set and
					// before any game result.
					if (angle <= 120.0f && angle >= -120.0f) {
						wrongWay.SetActive (false);
						Debug.Log ("wrong way false");
					} else {
						if (GamePlayUIController.isTime) {
							wrongWay.SetActive (true);
						}

						Debug.Log ("wrong way true");

					}
				}
			}
		}
			CheckWaypoint();
	}
	void CheckWaypoint()
	{
		if(Vector3.Distance(this.transform.position,TotalWaypoints[CurrentWaypointnumber].position)<20.0f)
		{
			
			// At the last waypoint, the lap count rises until it equals TotalLaps and the index
			// wraps back to 0. With TotalLaps set to 2, the race ends on the second pass of the
			// last waypoint.
			if(TotalWaypoints.Length-1==CurrentWaypointnumber)
			{
				
				if(CurrentLap!=TotalLaps)
				{
					CurrentLap++;
					
				}
				if(CurrentLap==TotalLaps)
				{
					
					if(transform.tag=="Player" && PositionManager.post == 1)
					{
						
						GameObject.FindWithTag ("GameController2").GetComponent<GamePlayController> ().Win ();
					}				
					
					else {
						
						GameObject.FindWithTag ("GameController2").GetComponent<GamePlayController> ().Failed ();
					}
					
				}
				CurrentWaypointnumber=0;
				
			}
			else
			{
				CurrentWaypointnumber++;
				
			}
			CurrentWaypoint= TotalWaypoints[CurrentWaypointnumber].gameObject;
		}
	}
	public float RelativeDistance()
	{
		// this function takes the difference of the distance between this car and the next checkpoint...
		return (transform.position - TotalWaypoints[CurrentWaypointnumber].position).magnitude;
	}
	/// <summary>
	/// Starts at 1 and adds one for each other car counted as ahead. A car is ahead if it is on a
	/// higher lap, on the same lap at a higher waypoint index, or at the same waypoint and not
	/// farther away. For example, say this car is at waypoint 4 and 30 units off, one rival is at
	/// waypoint 6, and another is at waypoint 4 and 10 units off. This car then gets place 3.
	/// </summary>
	public int CompareDistanceToOthers(LapManager[] laps)
	{
		// we take this curren Manager and set its position as first..
		int Position=1;
		for(int i=0;i<laps.Length;i++)
		{
			if(laps[i]!=this)
			{
				if(laps[i].CurrentLap==CurrentLap)
				{
					if(CurrentWaypointnumber==laps[i].CurrentWaypointnumber)
					{
						if(RelativeDistance()<laps[i].RelativeDistance())
						{
							continue;
						}
						else
						{
							
							Position++;
						}
						
					}
					else 
						if(CurrentWaypointnumber>laps[i].CurrentWaypointnumber)
					{
						continue;
					}
					else
						if(CurrentWaypointnumber<laps[i].CurrentWaypointnumber)
					{
						Position++;
					}
					else 
						
					{
						Position++;
						Debug.Log("Second");
					}
				}
				else
					if(laps[i].CurrentLap<CurrentLap)
				{
					
					continue;
				}
				else
					
					
				{
					Position++;
					Debug.Log("Lap Is Differernt");
				}
			}
		}
		
		return Position;
	}
}
