using UnityEngine;

/// <summary>
/// Health of the player or a creature. Reacts once when health reaches zero: the player ends the game,
/// anything else is removed and counts as a kill.
/// </summary>
public class EntityStats : MonoBehaviour {

	public float initialHealth = 10f;
	public float health;
	
	private bool dead = false;

	// Use this for initialization
	void Awake () {
		health = initialHealth;
	}
	
	// Update is called once per frame
	void Update () {
		if(health <= 0 && !dead) {
			dead = true;
			HUD hud = FindObjectOfType<HUD>();
			if(tag.Equals("Player")) {
				//Ends the game and shows the score screen
				hud.stopTime();
				FindObjectOfType<ScoreGUI>().enabled = true;
			}
			else {
				hud.kills++;
				Destroy(gameObject);
			}
		}
	}
	
	public void applyDamage(float damage) {
		health -= damage;
	}
	
	public void kill() {
		health = 0;
	}
}
