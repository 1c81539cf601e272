using UnityEngine;

//This script allows the mission's HUD to be added easily.
public class HUD : MonoBehaviour 
{
	public float healthBarSize;
	private GUIText timeText;
	
	public Texture2D health;
	public Texture2D tmpBack;
	
	//Time elapsed in the game in seconds
	public float time;
	
	//Number of targets eliminated
	public int kills;
	
	//Life related stats
	private float maxLife;	
	private float currentLife;
	
	
	private GameObject player;
	private Vector3 startPos;
	private Vector3 currentPos;
	
	private float dist;
	private float finalDist;
	private float timeMod = 1;
	
	private float score;
	
	// Use this for initialization
	void Awake () 
	{
		timeText = gameObject.GetComponentInChildren<GUIText>();

		player = GameObject.FindGameObjectWithTag("Player");
		// Reads the player's health once at Awake, so the bar's width is fixed from that point.
		maxLife = player.GetComponent<EntityStats> ().initialHealth;
		currentLife = player.GetComponent<EntityStats> ().health;
		
		//Initial position saved so that the distance traveled can be calculated 
		startPos = player.transform.position;
	}
	
	void FixedUpdate ()
	{
		//Updates the play time count adding the time elapsed since last update
		time += (Time.deltaTime*timeMod);
		
		//Updates the amount of current life of the player
		currentLife = player.GetComponent<EntityStats> ().health;	
		//Updates the position of the player and calculates the amount of distance traveled
		currentPos = player.transform.position;
		dist = timeMod == 0 ? finalDist : Vector3.Distance(startPos, currentPos);
		
		//Eqation for calculating the final score
		score = Mathf.Sqrt((dist*time)*Mathf.ClosestPowerOfTwo(kills+1));
	}
	
	//Makes the score publicly available
	public int getScore()
	{
		// Rounds down, so a score of 63.9 is reported as 63.
		return Mathf.FloorToInt(score);
	}
	
	//Method for ending the game
	public void stopTime()
	{
		// Stops the clock and keeps the distance, so later movement no longer changes the score.
		timeMod = 0;
		finalDist = dist;
	}
	
	//Draws the information for the mission's info
	void OnGUI()
	{
	
		//Shows Health
		GUI.Box(new Rect(10, 10, (maxLife*healthBarSize), 50), string.Empty);
		GUI.skin.box.normal.background = health;
		GUI.Box(new Rect(10, 10, (currentLife*healthBarSize), 50), string.Empty);
		// Puts the other texture back so GUI boxes drawn after this one do not show the health
		// texture.
		GUI.skin.box.normal.background = tmpBack;
		GUI.Label(new Rect(10, 30, (maxLife*healthBarSize), 50), string.Empty);
		
	}
}
