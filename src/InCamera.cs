using UnityEngine;

public class InCamera : MonoBehaviour {
	
	public Transform target; // camera follows this object
	public float smooth = 3.0f; // a float to  add some smoothness to the movement of the camera
							/// use higher values to add more delay and more smoothness, 0 for no smoothing
	public float distance = 5.0f; // distance the camera mantains to the object

	/// <summary>
	/// Working state for SmoothDampAngle, which rewrites it every frame.
	/// </summary>
	private float yVelocity = 2.0f; //y velocity, we use this to add a damp effect on the y rotation

	void Update() {
		// first we calculate the grade of rotation, then limit it and then convert it to what we need
		float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);

		Vector3 position = target.position; //store the position of the object we are following
		
		//set the position of the camera on the x-z plane to:
		position += Quaternion.Euler(0, yAngle, 0) * new Vector3(0,0, -distance);
		//notice that we are substracting the distance, if we add it the camera will be facing in the same direction
		
		if(StaticVariables.sv_cameraInPosi)
		{
			// The camera moves only once sv_cameraInPosi is set; until then it stays where it is.
			transform.position = Vector3.Lerp(transform.position, position, smooth*Time.deltaTime*5f);
		}
	}
}
