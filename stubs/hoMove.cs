// Stand-in for the opponents' outside waypoint mover, written from its callers: in a coroutine, it
// moves its object through the children of its path at its speed, round and round.
using System.Collections;
using UnityEngine;

public class hoMove : MonoBehaviour {

	public Transform path;
	public float speed = 15f;

	public void StartMove () {
		StartCoroutine (Move ());
	}

	IEnumerator Move () {
		for (int i = 0; ; i = (i + 1) % path.childCount) {
			Transform point = path.GetChild (i);
			while (Vector3.Distance (transform.position, point.position) > 0f) {
				transform.LookAt (point);
				transform.position = Vector3.MoveTowards (transform.position, point.position, speed * Time.deltaTime);
				yield return null;
			}
		}
	}
}
