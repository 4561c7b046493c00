using UnityEngine;

/// <summary>
/// Sticks to its target, or eases to a point behind and above it, in the target's own frame, and
/// looks at it.
/// </summary>
public class SmoothCamera : MonoBehaviour
{
	public Transform target;
	public bool stickToTarget = false;
	
	public float distance = 6.0f;
	public float height = 2.0f;
	public float damping = 5.0f;
	
	void LateUpdate()
	{
		if(stickToTarget)
		{
			transform.position = target.position;
			transform.rotation = target.rotation;
		}
		else
		{
			Vector3 wanted = target.position + target.rotation * new Vector3(0, height, -distance);
			transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
			transform.rotation = Quaternion.LookRotation(target.position - transform.position);
		}
	}
}
