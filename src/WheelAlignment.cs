/*
 * Each frame, this turns a wheel mesh to match its collider's rotation and steer angle, and it
 * accumulates spin from the collider's rpm.
 */
using UnityEngine;

public class WheelAlignment : MonoBehaviour {

	public WheelCollider correspondingCollider;
	public float tresHold = 0.55f;
	public float rotationValue = 0.0f;
	
	private RaycastHit hit;
	private Vector3 wheelPos;
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.rotation = correspondingCollider.transform.rotation * Quaternion.Euler(rotationValue, correspondingCollider.steerAngle, 0);
		// Multiplying rpm by 6 gives degrees per second (360/60), so 100 rpm adds 600 degrees per
		// second.
		rotationValue = rotationValue + (correspondingCollider.rpm * 6) * Time.deltaTime;
	}
}
