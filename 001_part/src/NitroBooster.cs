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
			
			GetComponent<AudioSource>().PlayOneShot(nitroUp);
			
			this.gameObject.SetActive(false);
		}
	}
}
