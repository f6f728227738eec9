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
		// The hidden mesh marks a checkpoint already counted.
		if (col.gameObject.tag == "Player" && transform.GetComponent<MeshRenderer>().enabled)
		{
			GamePlayUIController.checkPoints++;
			transform.GetComponent<MeshRenderer>().enabled = false;
		}
	}

}
