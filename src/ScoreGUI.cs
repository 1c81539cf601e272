/*
 * Shows a form for a name and a feeling. When the button is pressed, it saves both with the HUD's
 * floored score through XMLParser.SaveScore and loads scene 0.
 */
using UnityEngine;

public class ScoreGUI : MonoBehaviour 
{
	private HUD hudScript;
	private string playerName = string.Empty;
	private string feel = string.Empty;
	
	public GameObject hud;
	

	// Use this for initialization
	void Start () 
	{
		hudScript = hud.GetComponent<HUD> ();
	}
	
	void OnGUI()
	{
		GUI.contentColor = Color.black;
		GUI.Label (new Rect (Screen.width/2.5f, Screen.height/2.5f, 120, 20), "Your Name: ");
		GUI.Label (new Rect (Screen.width/2.5f, Screen.height/2.5f+40, 120, 20), "How Do You Feel: ");
		
		GUI.contentColor = Color.white;
		// TextField returns the edited text, so it is stored back on every OnGUI call; without
		// that, typed characters would be lost.
		playerName = GUI.TextField (new Rect (Screen.width/2.5f+120, Screen.height/2.5f, 100, 20), playerName);
		feel = GUI.TextField (new Rect (Screen.width/2.5f+120, Screen.height/2.5f+40, 100, 20), feel);
		
		GUI.contentColor = Color.black;

		
		//Saves the score and goes to the main menu
		if (GUI.Button (new Rect (Screen.width/2.5f, Screen.height/2.5f + 80, 220, 40), "Press"))
		{
			XMLParser xmlModule = new XMLParser();
			int finalScore = hudScript.getScore();
			xmlModule.SaveScore(feel, playerName, finalScore);
			Application.LoadLevel(0);
		}
	}
}
