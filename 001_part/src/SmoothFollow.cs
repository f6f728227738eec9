using UnityEngine;

/// <summary>
/// The main camera: follows its target from behind at the current view's distance and height,
/// looking at it.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float[] distances = { 8f, 14f, 4f, 20f };
	public float[] heights = { 3f, 6f, 1.5f, 10f };
	public int view;

	void Update () {
		transform.position = target.position - target.forward * distances [view] + new Vector3 (0, heights [view], 0);
		transform.LookAt (target);
	}

	/// <summary>
	/// Moves to the next view, and after the last back to the first.
	/// </summary>
	public void OnCameraSwitch () {
		view = (view + 1) % distances.Length;
	}
}
