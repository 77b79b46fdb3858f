using UnityEngine;

/// <summary>
/// Follow camera: stands _distance behind and _height above the target and looks at it.
/// </summary>
public class PlayerCamera : MonoBehaviour {

	public static float _distance;
	public static float _height;
	public Transform target;

	void LateUpdate () {
		transform.position = target.position - target.forward * _distance + new Vector3(0, _height, 0);
		transform.LookAt(target);
	}
}
