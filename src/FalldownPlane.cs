/*
 * Keeps this plane below the player by following the player's x plus xOffset each frame, with z
 * fixed at positionZ and y fixed at its starting height.
 */
using UnityEngine;

public class FalldownPlane : MonoBehaviour {

    private GameObject player;
    public float positionY = -15;
    public float positionZ;
    public float xOffset;
    
	// Use this for initialization
	void Start ()
	{
        // Takes the first object tagged Player. Indexing throws if there is none.
        player = GameObject.FindGameObjectsWithTag("Player")[0];
	    transform.position = new Vector3(player.transform.position.x + xOffset, positionY, positionZ);
	}
	
	// Update is called once per frame
	void Update ()
	{
        transform.position = new Vector3(player.transform.position.x + xOffset, transform.position.y, positionZ);
    }
}
