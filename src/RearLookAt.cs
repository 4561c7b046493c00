using UnityEngine;

public class RearLookAt : MonoBehaviour {
    public Transform target;
	// Update is called once per frame
	void Update () {
        // The vector points from the target to this object, so the view faces away from it. Both
        // positions are local, so both transforms should share a parent.
        Vector3 targetRelPos = transform.localPosition - target.localPosition;
        transform.localRotation = Quaternion.LookRotation(targetRelPos);
	}
}
