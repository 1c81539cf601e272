/*
 * On start, spawns the explosion prefab at this pose, then destroys this object after 0.1 s and
 * the explosion after 0.5 s.
 */
using UnityEngine;

public class ExplosionScript : MonoBehaviour
{
    public GameObject explosionPrefab;

	// Use this for initialization
	void Start ()
    {
        GameObject createdExplosion = (GameObject)Instantiate(explosionPrefab, transform.position, transform.rotation); 
        Destroy(gameObject, 0.1f);
        Destroy(createdExplosion, 0.5f);
    }
}
