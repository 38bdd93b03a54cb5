using UnityEngine;

/// <summary>
/// The menu camera. Each frame it moves part of the way toward currentMount, one of alltarget.
/// </summary>
public class Flying_Camera : MonoBehaviour {

	public Transform currentMount;
	public Transform[] alltarget;

	void Update () {
		transform.position = Vector3.Lerp(transform.position, currentMount.position, 5f * Time.deltaTime);
		transform.rotation = Quaternion.Lerp(transform.rotation, currentMount.rotation, 5f * Time.deltaTime);
	}
}
