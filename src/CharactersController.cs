using UnityEngine;

/// <summary>
/// Moves the player with the input, checks for ground just below it and shoots ahead while Fire1 is
/// held.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class CharactersController : MonoBehaviour {

	public float movementSpeed = 5f;
	public float jumpSpeed = 8f;
	public float groundDistance = 0.6f;	// Length of the ray looking for ground below the player
	
	public bool onGround;
	public bool shooting;
	
	// Direction of the last movement along x, 1 for right and -1 for left
	private float direction = 1;

	// Update is called once per frame
	void Update () {
		RaycastHit groundHit;
		onGround = Physics.Raycast(transform.position, Vector3.down, out groundHit, groundDistance);
		
		Rigidbody body = GetComponent<Rigidbody>();
		Vector3 velocity = body.velocity;
		velocity.x = Input.GetAxis("Horizontal") * movementSpeed;
		if(velocity.x != 0) {
			direction = velocity.x > 0 ? 1 : -1;
		}
		// Jumps only from the ground
		if(onGround && Input.GetButtonDown("Jump")) {
			velocity.y = jumpSpeed;
		}
		body.velocity = velocity;
		
		shooting = Input.GetButton("Fire1");
		LaserGun gun = GetComponentInChildren<LaserGun>();
		if(shooting && gun != null) {
			gun.ShootAt(gun.gunPoint.position + new Vector3(direction, 0, 0));
		}
	}
}
