using UnityEngine;


/// <summary>
/// Empty Start and Update are left for terrain chunk behaviour.
/// </summary>
public class TerrainChunk : MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
}
