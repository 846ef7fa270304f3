/*
 * Moves this transform toward a point that sits height above and distance behind the target in the
 * target's local space, and turns it to face the target, but only while the target's Rigidbody is
 * not kinematic. Each frame Slerp covers Time.smoothDeltaTime * damping of the remaining gap, for
 * example 0.02 * 5 = 0.1, so the camera eases in rather than snapping.
 */
using UnityEngine;

//Example of how to create a simple follow camera, adjust the parameters to suit your game

public class Follow : MonoBehaviour
{
	public Transform target;
	public float distance = 0.1f;
	public float height = 0.3f;
	public float damping = 5.0f;
	public bool smoothRotation = true;
	public float rotationDamping = 10.0f;
	
	void Update ()
	{
		if(!target.GetComponent<Rigidbody>().isKinematic)
		{
			Vector3 targetPosition = target.TransformPoint(0,height,-distance);
			transform.position = Vector3.Slerp(transform.position, targetPosition, Time.smoothDeltaTime * damping);
			
			if (smoothRotation) 
			{
				Quaternion targetRotation = Quaternion.LookRotation (target.position - transform.position, target.up);
				transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.smoothDeltaTime * rotationDamping);
			}
			else transform.LookAt (target, target.up);
		}
	}
}
