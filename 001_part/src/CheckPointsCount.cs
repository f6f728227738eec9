using UnityEngine;

public class CheckPointsCount : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			// Counts on every entry, because hiding the mesh does not stop repeat counts.
			GamePlayUIController.checkPoints++;
			transform.GetComponent<MeshRenderer>().enabled = false;
		}
	}

}
