using UnityEngine;

//Class for saving a score
public class Score 
{
	//Name set to blank
	public string name = string.Empty;

	//Feeling set to blank
	public string feeling = string.Empty;
	
	//Id for ordering the data in the database
	public int id;
	
	//Score
	public int score;
}
