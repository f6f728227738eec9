/*
 * Sets the NavMeshAgent's target once at Start to Destination's current position.
 */
using UnityEngine;

public class AgentDestination : MonoBehaviour {
	public Transform Destination;
	NavMeshAgent Agent;

	void Start() {
		Agent = GetComponent<NavMeshAgent>();
		Agent.destination = Destination.position;
	}

	void Update() {

	}
}
