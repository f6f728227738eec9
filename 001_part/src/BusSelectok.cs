/*
 * Gives this object's mesh one of three materials, picked by the saved VehicleNo and reapplied
 * every frame.
 */
using UnityEngine;

public class BusSelectok : MonoBehaviour
{
 
	public Material b1;
	public Material b2;
	public Material b3;
	private int vehicleNo ;
	// Use this for initialization
	void Start ()
	{
		// Read once; a missing key gives 0, so b1.
		vehicleNo = PlayerPrefs.GetInt ("VehicleNo");
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Other numbers leave the material unchanged.
		if (vehicleNo == 0) {
			transform.GetComponent<MeshRenderer> ().material = b1;
		
		} else if (vehicleNo == 1) {
			transform.GetComponent<MeshRenderer> ().material = b2;
		
		} else if (vehicleNo == 2) {
			transform.GetComponent<MeshRenderer> ().material = b3;
		
		} 
	 
	}
}
