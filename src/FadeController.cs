using UnityEngine;

// Contains information on looking for the characters state which triggers the fade
public class FadeController : MonoBehaviour {

	public VisibleTypes visibleTypes;
	
	private CharactersController character;
	private Rigidbody characterRigidBody;



	public float lastFade;	// Time of the last fade
	public float fadeInterval = 0.2f;	// time before constanstly refading
	
	public float minimumFade; //Maximum transparency

	public float positiveFadeSpeed = 10f;	//Defines how fast it fades in
	public float negativeFadeSpeed = 2f;	//Defines how fast it fades out

	public float fadeDistanceThreshold = 0.3f;	// Distance where it will start to fade in, by the object entering the radius of the player	


	private float verticalSpeedThreshold = 0.1f;	// Miniumum amount of speed before it will apply to the fade


	// Update is called once per frame
	void Update () {
		// A mode holds for at least fadeInterval seconds before the movement checks can replace
		// it.
		if(lastFade + fadeInterval < Time.timeSinceLevelLoad) {
			//If havent refaded for more than the time interval, privde the default fades
			visibleTypes = VisibleTypes.None;	//Set the fade type to default, wont fade by default. Default is no fade unless specified.
			//If the player is on the ground, then ground is true
			if(character.onGround) {
				if(characterRigidBody.velocity.sqrMagnitude > verticalSpeedThreshold * verticalSpeedThreshold) {
					visibleTypes = VisibleTypes.Ground;	//Extra threshold checks to make sure the player is actually moving and not a stutter affecting the fade
					lastFade = Time.timeSinceLevelLoad;
				}
			}
				
			// If player going up is affected by the kind of velocity of the fade will be affected
			if(characterRigidBody.velocity.y > verticalSpeedThreshold) {
				// The rise and fall checks run after the ground check, so vertical motion
				// overrides Ground.
				visibleTypes = VisibleTypes.Upper;
				lastFade = Time.timeSinceLevelLoad;
			}
			
			// If player going down is affected by the kind of velocity of the fade will be affected
			if(characterRigidBody.velocity.y < -verticalSpeedThreshold) {
				visibleTypes = VisibleTypes.Lower;
				lastFade = Time.timeSinceLevelLoad;
			}

		}
		
		// Shooting is checked on every frame, outside the interval, so Enemy mode takes over at
		// once.
		if(character.shooting) {
			// Fades up if the user is currently shooting. Enemies are given different fade type and so wont follow the normal type of fading warning their position
			visibleTypes = VisibleTypes.Enemy;
			lastFade = Time.timeSinceLevelLoad;
		}
	}

	
	void Start() {
		// Gets important information on the character
		character = GetComponent<CharactersController>();
		characterRigidBody = character.GetComponent<Rigidbody>();
	}
}
