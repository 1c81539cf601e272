using UnityEngine;

public class FirstPersonController : MonoBehaviour 
{    
	public float movementSpeed = 5.0f;
	public float mouseSensitivity = 2.0f;
	public float jumpSpeed = 10.0f;
	public float upDownRange = 60.0f;

	float verticalRotation = 0;
	float verticalVelocity = 0;

	CharacterController cc;

	// Use this for initialization
	void Start ()
	{
		// Locks the cursor so the mouse axes can turn the view without the pointer leaving the
		// window.
		Screen.lockCursor = true;
		cc = GetComponent<CharacterController> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		//Turning the small amount the mouse is moving        
		float rotLeftRight = Input.GetAxis ("Mouse X") * mouseSensitivity;
		transform.Rotate (0, rotLeftRight, 0);

		// Movement up/down rotation
		verticalRotation -= Input.GetAxis ("Mouse Y") * mouseSensitivity;
		// Keeps the pitch within upDownRange degrees of level, so the view can never flip over.
		verticalRotation = Mathf.Clamp (verticalRotation, -upDownRange, upDownRange);
		Camera.main.transform.localRotation = Quaternion.Euler (verticalRotation, 0, 0);

		// Gravity adds up while falling; on the ground the fall starts again from rest.
		if (cc.isGrounded && verticalVelocity < 0)
			verticalVelocity = 0;
		verticalVelocity += Physics.gravity.y * Time.deltaTime;

		// Jump control
		if (Input.GetButtonDown ("Jump"))
		{
			if (cc.isGrounded)
				verticalVelocity = jumpSpeed;
		}

		float forwardSpeed = Input.GetAxis ("Vertical") * movementSpeed;        
		float sideSpeed = Input.GetAxis ("Horizontal") * movementSpeed;
		
		Vector3 speed = new Vector3 (sideSpeed, verticalVelocity, forwardSpeed);
		// Turns the input into the body's facing so forward follows the yaw.
		speed = transform.rotation * speed;

		cc.Move (speed * Time.deltaTime);
	}
}
