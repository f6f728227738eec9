using UnityEngine;

/// <summary>
/// Drives the player's vehicle forward along its heading.
/// </summary>
public class VehicleControl : MonoBehaviour {

	/// <summary>
	/// Units per second.
	/// </summary>
	public float speed;

	void Update () {
		transform.position = transform.position + transform.forward * (speed * Time.deltaTime);
	}

	public void _40percentOnNitroBooster () {
		speed = speed * 1.4f;
	}
}
