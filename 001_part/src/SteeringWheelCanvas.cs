using UnityEngine;

/// <summary>
/// The steering wheel controls; GamePlayUIController enables it for scheme 1.
/// </summary>
public class SteeringWheelCanvas : MonoBehaviour {
}
