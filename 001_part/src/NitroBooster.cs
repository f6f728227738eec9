using UnityEngine;

public class NitroBooster : MonoBehaviour {
	
	public AudioClip nitroUp;
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	/// <summary>
	/// Only the Player picks it up. The booster then deactivates, so each one works once.
	/// </summary>
	void OnTriggerEnter (Collider col) {
		
		if(col.gameObject.tag == "Player") {
			
			col.transform.GetComponent<VehicleControl>()._40percentOnNitroBooster();
			
			// Played apart from the booster, whose own source stops when it deactivates.
			AudioSource.PlayClipAtPoint(nitroUp, transform.position);
			
			this.gameObject.SetActive(false);
		}
	}
}
