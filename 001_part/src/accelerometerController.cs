using UnityEngine;

/// <summary>
/// The tilt controls; GamePlayUIController enables it for scheme 2.
/// </summary>
public class accelerometerController : MonoBehaviour {
}
