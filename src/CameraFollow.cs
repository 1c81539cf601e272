using UnityEngine;

public class CameraFollow : MonoBehaviour {
	
	public Transform targetTransform;
	public float xTilt;
	public float yTilt = 3f;
	public float yMin;
	public float zDistance = -20f;
	public float dampTime = 0.2f;
	
	// Update is called once per frame
	void Update() {
		if(targetTransform!=null) {
			Vector3 target = targetTransform.position;
			target.x+=xTilt;
			target.y+=yTilt;
			// The camera is never lower than yMin, so it stops dropping when the target falls
			// far below.
			target.y=Mathf.Max(target.y, yMin);
			target.z+=zDistance;
		
			// Moves a fixed fraction of the remaining gap each frame, so the follow speed depends
			// on frame rate.
			transform.position = Vector3.Lerp(transform.position, target, dampTime);
			transform.LookAt(targetTransform.position);
		}
	}
}
