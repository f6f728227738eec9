/*
 * Each frame turns toward targetToMove and steps toward it at speed units per second. It stops on
 * arrival without passing the target.
 */
using UnityEngine;

public class MoveToTarget : MonoBehaviour {
	
	public Transform targetToMove;
	public float speed = 1.8f;
	int lvlNo;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		float step = speed * Time.deltaTime;
		transform.LookAt (targetToMove.transform);
		transform.position = Vector3.MoveTowards(transform.position, targetToMove.position, step);
		
	}
}
