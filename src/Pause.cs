using UnityEngine;

public class Pause : MonoBehaviour {

	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKey("escape"))
		{
			// Escape loads scene 0 and ends the current level.
			Application.LoadLevel(0);
		}
	}
}
