using UnityEngine;

/// <summary>
/// Patrols a platform, turns back at edges and walls, and stops to aim while the player is near and
/// in sight.
/// </summary>
public class PlatformMovement : MonoBehaviour {
	
	// For ground checking
	public float maxGroundDist = 1.25f;
	public float minGroundDist = 1.05f;
	public float checkingOffsetX;
	public float checkingOffsetY;

	// For player checking and turning 
	public float maxPlayerDist = 10f;
	public float turnSpeedMod;
	
	public float movementSpeed = 0.05f;
	public Vector3 groundCheckDir = new Vector3(1f, -1f, 0f);
	Quaternion rot;
	GameObject player;
	CreatureAim aiming;
	
	Animation anim;

	// Direction platform is going, 1 for the way it is orientated, -1 for the other way
	int direction = 1;

	// Use this for initialization
	void Awake () {
		player = GameObject.FindWithTag("Player");
		aiming = gameObject.GetComponent<CreatureAim>();
		anim = gameObject.GetComponentInChildren<Animation>();
		rot = transform.rotation;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		RaycastHit groundRay;
		RaycastHit playerRay;
		Vector3 offsetHeight = new Vector3(transform.position.x+checkingOffsetX, transform.position.y+checkingOffsetY, transform.position.z);
		Physics.Raycast(offsetHeight, groundCheckDir, out groundRay, maxGroundDist);
		// Cast from the offset point but aimed along the centre-to-centre direction, so it can
		// miss the player near the offset.
		Physics.Raycast(offsetHeight, player.transform.position-transform.position, out playerRay);
		
		
			
		// Distance in x and y only; depth is ignored, so a player 6 right and 8 up counts as 10
		// away.
		float dist = Mathf.Sqrt((player.transform.position.x-transform.position.x)*(player.transform.position.x-transform.position.x)+((player.transform.position.y-transform.position.y)*(player.transform.position.y-transform.position.y)));
		
		// Seeing the player takes priority over the ground checks, so a creature that is aiming
		// never turns at an edge.
		if(dist < maxPlayerDist & playerRay.collider == player.collider) {
			//Turn towards the player if it is within maxPlayerDist tiles away and they can see each other
			if(player.transform.position.x >= transform.position.x) {
				transform.rotation = Quaternion.LookRotation(Vector3.forward);
			}
			else {
				transform.rotation = Quaternion.LookRotation(Vector3.back);
			}
			// Stop monster from moving
			anim.Play("Idle");
			// Start aiming at the player
			aiming.drawLine();
			// Send a charge towards the player. once it reaches the max amount it will shoot.
			aiming.incCharge();
		}
		else if(groundRay.collider == null) {
			// If no ground is detected, turns the platform around
			direction = direction * -1;
			// The probe direction flips with the body so the ground check always looks ahead in
			// the new heading.
			groundCheckDir.x = groundCheckDir.x * -1;
			transform.Rotate(0,180,0);
			// Stored so later frames can restore this heading after aiming turned the body towards
			// the player.
			rot = gameObject.transform.rotation;
		}
		else if(groundRay.distance <= minGroundDist) {
			// if the ground is too close, it will turn the platform around so it cant climb walls
			direction = direction * -1;
			groundCheckDir.x = groundCheckDir.x * -1;
			transform.Rotate(0,180,0);
			rot = gameObject.transform.rotation;
		}
		else if(groundRay.collider != null) {
			// Ground check is confimed good, will keep the platform facing the last direction it was in regardless of if player is in sight or not
			transform.rotation = rot;
			// Makes sure the creature is not shooting anymore
			aiming.undrawLine();
			// Leaving sight clears the charge, so the player must stay in view for maxChargeCount
			// steps in a row to be shot.
			aiming.resetCharge();
			anim.Play("Run");
			// moves the creature as usual
			Vector3 movement = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
			
			movement.x = gameObject.transform.position.x;
			movement.x += movementSpeed*direction;
			// Moves a fixed amount per physics step along world x, so the speed does not scale
			// with Time.deltaTime.
			gameObject.transform.position = movement;
		}
		
	}
}
