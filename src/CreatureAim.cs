/*
 * Lets a creature aim at the object tagged Player by drawing a line between the two and counting
 * charge toward a shot. PlatformMovement drives it: while the player is in sight it draws the line
 * and steps the charge each physics step, and otherwise it undraws the line and resets the charge.
 */
using UnityEngine;

public class CreatureAim : MonoBehaviour {

	LineRenderer aimingLine;
	public Texture lineTexture;
	public Color lineColor;
	public Shader lineShader;
	GameObject player;
	
	int currentChargeCount = 0;
	public int maxChargeCount = 10;
	
	public float lineWidth = 0.1f;
	
	public float position1XOffset;
	public float position1YOffset;
	public float position2YOffset;
	public float position2XOffset;
	
	Animation anim;
	
	// Use this for initialization
	void Awake () {
		player = GameObject.FindGameObjectWithTag("Player");
		anim = gameObject.GetComponentInChildren<Animation>();
		
		// The line renderer is added at runtime and starts hidden, so nothing shows until drawLine
		// runs.
		aimingLine = gameObject.AddComponent<LineRenderer>();
		aimingLine.enabled = false;
		aimingLine.SetColors(lineColor, lineColor);
		aimingLine.SetWidth(lineWidth, lineWidth);
		aimingLine.material.SetTexture("_MainTex", lineTexture);
		aimingLine.material.shader = lineShader;
	}
	
	public void incCharge() {
		currentChargeCount++;
		// With maxChargeCount 10, the tenth call fires and sets the count back to zero; a value of
		// 0 or 1 fires on every call.
		if(currentChargeCount >= maxChargeCount) {
			resetCharge();
			//Play Shooting animation
			anim.Play("Shoot1");
			//Shoot
			gameObject.GetComponentInChildren<LaserGun>().ShootAt(player.transform.position);
		
		}
	}
	
	public void resetCharge() {
		currentChargeCount = 0;
	}
	
	public void drawLine() {
	
		aimingLine.enabled = true;
		// Each end keeps its own z, so the offsets shift only x and y.
		Vector3 position1 = new Vector3(transform.position.x+position1XOffset, transform.position.y+position1YOffset, transform.position.z);
		Vector3 position2 = new Vector3(player.transform.position.x+position2XOffset, player.transform.position.y+position2YOffset, player.transform.position.z);
		
		aimingLine.SetPosition(0, position1);
		aimingLine.SetPosition(1, position2);
		
		
	}
	
	public void undrawLine() {
		aimingLine.enabled = false;
	}
}
